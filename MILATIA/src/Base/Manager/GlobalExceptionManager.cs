using System;
using MILATIA.Base.Exceptions;

namespace MILATIA.Base.Manager
{
    public sealed class GlobalExceptionManager
    {
        private GlobalExceptionManager()
        { }

        /// <summary>
        /// Created lazily on first access, through the static constructor of Nested.
        /// </summary>
        public static GlobalExceptionManager Instance
        {
            get
            {
                // Note: can access private members
                return Nested.Instance;
            }
        }

        private class Nested
        {
            // Explicit static constructor to tell C# compiler
            // not to mark type as beforefieldinit
            static Nested()
            {
                Instance = new GlobalExceptionManager();
            }

            internal static readonly GlobalExceptionManager Instance;
        }
        

        /// <summary>
        /// Handles nothing itself; every exception passed in is thrown again to the caller.
        /// </summary>
        public void HandleException(Exception ex)
        {
            throw ex;
        }
    }
}
