/*
 * Stand-in for the four KERNEL32.DLL console calls that WinConsole makes, for Linux, where
 * Mono has no such library. The process already writes to the terminal it was started from,
 * so each call only answers success. FreeForm.exe.config maps KERNEL32.DLL to this library.
 */

int AllocConsole(void)
{
	return 1;
}

int AttachConsole(int process_id)
{
	(void)process_id;
	return 1;
}

int FreeConsole(void)
{
	return 1;
}

int SetConsoleTitle(const char *title)
{
	(void)title;
	return 1;
}
