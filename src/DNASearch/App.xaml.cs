using System.Windows;

namespace DNASearch
{
    /// <summary>
    /// Application Class: App
    /// </summary>
    public partial class App : Application
    {
    }
}
