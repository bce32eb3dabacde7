using System; 

namespace AldeLio
{
    /// <summary>
    ///  Delegate method for calling asynchronous method.
    /// </summary>
    public delegate bool AsyncMethodCaller();
}
