// Stand-in for the namespace of the WPF Ribbon library: WaitingWindow.xaml.cs names it in a using
// and uses nothing from it, and no package served here holds it.
namespace Microsoft.Windows.Controls.Ribbon
{
}
