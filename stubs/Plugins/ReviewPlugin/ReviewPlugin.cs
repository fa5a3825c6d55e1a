// Stand-in for the native in-app review plug-in: there is no store on this machine, so an in-app
// review can never be asked for, and a request does nothing.
public static class ReviewPlugin
{
    public static bool CanReviewInApp()
    {
        return false;
    }

    public static void RequestReview()
    {
    }
}
