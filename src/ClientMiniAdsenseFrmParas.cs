/*
 * Carries a URL and a window width and height, all kept as strings.
 */
namespace Elnotra.Model
{
    public class ClientMiniAdsenseFrmParas
    {
        public string Url { get; set; }
        public string WinWidth { get; set; }
        public string WinHeight { get; set; }
    }
}
