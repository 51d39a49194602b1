/* Stand-in for user32.dll's SendMessage under Mono. LapCounter only sends WM_SETREDRAW around
 * the Meter's redraw, and Mono repaints by itself: nothing to do. */

int SendMessage(void *window, unsigned int message, int wparam, int lparam)
{
    (void)window, (void)message, (void)wparam, (void)lparam;
    return 0;
}
