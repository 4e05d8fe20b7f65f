using System;
using BraveRex.Data;

namespace BraveRex.Data
{
    /// <summary>
    /// Specifies the status code of an operation.
    /// </summary>
    [Serializable]
    public enum ErrorStatus
    {
        /// <summary>
        /// The operation completed successfully.
        /// </summary>
        eOk,
        /// <summary>
        /// An internal error occurred while executing the operation.
        /// </summary>
        eInternalError,
        /// <summary>
        /// The operation requested was not implemented in the basic software.
        /// </summary>
        eNotImplementedYet,
        /// <summary>
        /// An invalid document kind error occurred.
        /// </summary>
        eInvalidDocKind,
        /// <summary>
        /// An invalid input error occurred.
        /// </summary>
        eInvalidInput,
        /// <summary>
        /// A null value was found.
        /// </summary>
        eNullValue,
    }
}
