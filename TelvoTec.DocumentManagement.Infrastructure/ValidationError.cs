namespace TelvoTec.DocumentManagement.Infrastructure
{
    /// <summary>
    /// Encapsulates a validation error for a DTO object.
    /// </summary>
    public class ValidationError
    {
        /// <summary>
        /// Gets the error message for this validation error.
        /// </summary>
        public string ErrorMessage
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the name of the faulting property.
        /// </summary>
        public string PropertyName
        {
            get;
            private set;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ValidationError"/> class
        /// having the specified error message.
        /// </summary>
        /// <param name="errorMessage">
        /// The error message for the validation error.
        /// </param>
        public ValidationError(string errorMessage)
        {
            // PropertyName stays null, marking an error that belongs to no single property.
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// Creates a new instance of the <see cref="ValidationError"/> class
        /// having the specified error message and faulting property name.
        /// </summary>
        /// <param name="errorMessage">
        /// The error message for the validation error.
        /// </param>
        /// <param name="propertyName">
        /// The name of the faulting property.
        /// </param>
        public ValidationError(string errorMessage, string propertyName)
        {
            // Both values are set only here; the private setters keep the error unchanged after
            // construction.
            ErrorMessage = errorMessage;
            PropertyName = propertyName;
        }
    }
}
