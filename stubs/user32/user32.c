/* Stand-in for the two user32.dll calls the panel makes to start a window drag. There is no Windows
   window manager here, so the calls succeed and nothing moves. Built as libuser32.so beside the exe. */

int ReleaseCapture(void)
{
    return 1;
}

int SendMessage(void *hWnd, int Msg, int wParam, int lParam)
{
    return 0;
}
