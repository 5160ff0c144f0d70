using System;


namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Database adapter error that records the entity, the operation and the error type involved.
    /// </summary>
    public sealed class AdapterException : Exception
    {
        #region Campos
        #endregion

        #region Propiedades
        /// <summary>
        /// These have setters, so they can be filled after constructing with the shorter overloads.
        /// </summary>
        Entity item;
        public Entity Item
        {
            get { return item; }
            set { item = value; }
        }

        #region DbOperation

        private Data.DbOperation dbOperation;

        /// <summary>
        /// Obtiene o establece un valor que indica el tipo de operación en base de datos que se estaba realizando.
        /// </summary>
        public Data.DbOperation DbOperation
        {
            get { return dbOperation; }
            set { dbOperation = value; }
        }

        #endregion

        #region ExceptionType

        private Data.DbExceptionType exceptionType;

        /// <summary>
        /// Obtiene o establece un valor que indica el tipo de excepción.
        /// </summary>
        public Data.DbExceptionType ExceptionType
        {
            get { return exceptionType; }
            set { exceptionType = value; }
        }

        #endregion



        #endregion


        #region Constructores
        /// <summary>
        /// Inicializa una nueva instancia de esta clase.
        /// </summary>
        public AdapterException() : base() { }
        /// <summary>
        /// Inicializa una nueva instancia de esta clase.
        /// </summary>
        public AdapterException(string message) : base(message) { }
        /// <summary>
        /// Inicializa una nueva instancia de esta clase.
        /// </summary>
        public AdapterException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Inicializa una nueva instancia de esta clase.
        /// </summary>
        public AdapterException(string message, Exception innerException, Entity item, Data.DbOperation dbOperation, Data.DbExceptionType exceptionType) : base(message, innerException)
        {
            // Only this constructor sets Item, DbOperation and ExceptionType; the other overloads
            // leave them at their default values.
            this.item = item;
            this.dbOperation = dbOperation;
            this.exceptionType = exceptionType;
        }
        #endregion
    }
}
