internal partial class Module
{
	[System.STAThread]
	public static unsafe int Main()
	{
		// Hands control to WinMain, whose result becomes the process exit code.
		return WinMain(null, null, null, 10);
	}
}
