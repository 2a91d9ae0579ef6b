/*
 * Plain data holder for a music track's file name, title and subtitle.
 */
namespace Shock
{
    public class MusicInfo
    {
        public MusicInfo()
        { }

        public string FileName;
        public string Title = null;
        public string Subtitle = null;
    }
}
