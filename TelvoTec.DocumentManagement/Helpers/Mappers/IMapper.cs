/*
 * Declares two-way mapping between a view model and an entity, where TModel derives from
 * EntityBase and has a parameterless constructor.
 */
using TelvoTec.DocumentManagement.Core.Models;

namespace TelvoTec.DocumentManagement.Helpers.Mappers
{
	public interface IMapper<TViewModel,TModel> where TModel : EntityBase, new()
	{
		TViewModel MapToViewModel(TModel model);
		void MapToModel(TViewModel viewModel, TModel model);
	}
}
