// Stand-in for VFramework, the maker's own framework, which can't be had: request and response
// messages.
using System;

namespace VFramework.Network
{
    [Serializable]
    public abstract class VRequest<TType>
    {
        public abstract TType Type { get; }
    }

    [Serializable]
    public abstract class VResponse<TType>
    {
        /// <summary>
        /// Null when the request succeeded.
        /// </summary>
        public string Error;

        protected VResponse()
        {
        }

        protected VResponse(string error)
        {
            Error = error;
        }

        public abstract TType Type { get; }
    }
}
