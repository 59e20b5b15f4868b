/*
 * Gives every view model an integer Id, which the constructor starts at 0.
 */
namespace TelvoTec.DocumentManagement.Models
{
    public abstract class ViewModelBase
    {
        public ViewModelBase()
        {
            Id = 0;
        }

        public int Id { get; set; }
    }
}
