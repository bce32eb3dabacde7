using System.Windows.Controls;

namespace AldeLio
{
    /// <summary>
    ///  Wrapper for cross thread call only used for update percentage compled and msg.
    /// </summary>
    public delegate void CrossThreadHelper();
}
