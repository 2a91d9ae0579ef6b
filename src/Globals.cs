/*
 * Holds the game's shared state as static fields, which other code assigns and reads: screen size,
 * play-area bounds, UI panels and storyboards, sound pools, the logged-in user and the service
 * client. Screen helpers pick a stock background width and a downscale factor from the stored
 * resolution, and SetScreenResolution notifies a single listener delegate. GetLevel hands out
 * fresh copies of the templates in Levels. Secret codes pack a level index and lives into two
 * chars. Xorf then adds a checksum and XORs them with a key built from the user's email, and
 * ConvertToBase writes the result as dashed pairs of digits; RetrieveLevelInfo runs
 * ConvertFromBase, Xorb and the unpacking in reverse.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Xml.Linq;
using MoreControls;
using Shock.ServiceReference;
using System.Windows.Media;
using System.Text;

namespace Shock
{
    static class Globals
    {
        public const double BottomRailHeight = 35;
        public const double VillagerWallTopDistanceFromBottom = 206;
        public const double VillagerWallBottomDistanceFromBottom = 198;

        public delegate void ScreenResolutionChangedHandler();
        /// <summary>
        /// Part of every XOR key used by Xorf and Xorb; changing it breaks every secret code
        /// already given out and changes what HonestGameplayPlease produces.
        /// </summary>
        public const string IAmALameCheater = "I am a lame cheater";

        /// <summary>
        /// Set once, when the type is first initialized.
        /// </summary>
        public static DateTime ApproximateNow = DateTime.Now;

        /// <summary>
        /// Attached-property syntax, so storyboards can target Canvas.Left and Canvas.Top on any
        /// element.
        /// </summary>
        public static PropertyPath PathCanvasLeft = new PropertyPath("(Canvas.Left)");
        public static PropertyPath PathCanvasTop = new PropertyPath("(Canvas.Top)");
        public static PropertyPath PathOpacity = new PropertyPath("Opacity");
        public static PropertyPath PathUIElementOpacity = new PropertyPath("(UIElement.Opacity)");

        /// <summary>
        /// Maps an object to the resource key generated for it, so it can later be removed from
        /// PanelRoot.Resources under the same key.
        /// </summary>
        private static Dictionary<object, string> _keyMapping = new Dictionary<object, string>();
        private static long _currentKey = 0;
        /// <summary>
        /// Keys come from a counter that only grows: "a1", "a2", and so on, so no two calls return
        /// the same key.
        /// </summary>
        private static string GetFreeKey()
        {
            _currentKey++;
            return string.Format("a{0}", _currentKey);
        }
        /// <summary>
        /// Dictionary.Add throws if the same object is registered twice before it is removed.
        /// </summary>
        public static string AddObject(object o)
        {
            string key = GetFreeKey();
            _keyMapping.Add(o, key);
            return key;
        }
        /// <summary>
        /// Throws KeyNotFoundException for an object that was never added; otherwise it forgets the
        /// mapping and returns the key.
        /// </summary>
        public static string RemoveObject(object o)
        {
            string key = _keyMapping[o];
            _keyMapping.Remove(o);
            return key;
        }

        #region Information display


        public static AnnounceControl Announcer;
        public static SmoothImage ImageBackground;
        public static LoginInfo CurrentUser = new LoginInfo();
        public class LoginInfo
        {
            public string Email = string.Empty;
            public string Alias = string.Empty;
            /// <summary>
            /// Login state depends only on Email; Alias plays no part in it.
            /// </summary>
            public bool IsLoggedIn { get { return !string.IsNullOrEmpty(Email); } }
        }
        public static TextBlock TextMultiplier;
        public static Image ImageReflexes;
        public static TextBox TextDebug;
        public static TextBlock TextSecretCodeInGame;

        /// <summary>
        /// A single delegate field, not an event, so assigning it replaces any earlier listener.
        /// </summary>
        public static ScreenResolutionChangedHandler ScreenResolutionChanged = null;
        /// <summary>
        /// Stock background image widths
        /// </summary>
        private static int[] _resAvailable = new int[] { 800, 1024, 1280, 1600, 1920 };
        public static Storyboard AnimLevelFadeOut;
        #endregion

        #region Screen resolution

        private static double _xResolution = 1024;
        private static double _yResolution = 768;
        public static double XResolution { get { return _xResolution; } }
        public static double YResolution { get { return _yResolution; } }
        /// <summary>
        /// The values are stored before the listener runs, so the listener reads the new
        /// XResolution and YResolution.
        /// </summary>
        public static void SetScreenResolution(double xres, double yres)
        {
            _xResolution = xres;
            _yResolution = yres;
            if (ScreenResolutionChanged != null)
            {
                ScreenResolutionChanged();
            }
        }
        /// <summary>
        /// Returns the smallest stock width that is not below the given width, or the largest one
        /// if none fits: 1100 gives 1280, and 2560 gives 1920.
        /// </summary>
        private static int GetBestStockResolution(int currentXResolution)
        {
            int length = _resAvailable.Length;
            for (int i = 0; i < length; i++)
            {
                if (_resAvailable[i] >= currentXResolution)
                {
                    return _resAvailable[i];
                }
            }
            return _resAvailable[length - 1];
        }
        public static double GetDownscaleForWindowSize(double width, double height)
        {
            // Margin in pixels kept free on each axis of the screen.
            int Envelope = 20;
            double availableWidth = XResolution - Envelope;
            double availableHeight = YResolution - Envelope;
            // With a screen at or below the margin, no scaling is applied.
            if (availableWidth <= 0) return 1;
            if (availableHeight <= 0) return 1;
            double factor1 = availableWidth / width;
            double factor2 = availableHeight / height;
            // Takes the tighter of the two axes and never scales up. At 1024x768 with a 1280x1024
            // window, the available area is 1004x748, the factors are 0.784 and 0.730, and the
            // result is 0.730.
            return Math.Min(Math.Min(factor1, factor2), 1);
        }
        #endregion

        #region Input
        public static bool IsLeftMouseButtonDown = false;
        #endregion

        #region Game State

        public static double Zoom = 1;

        public static double LeftWallXScreen = 0;
        public static double RightWallXScreen = 1024;
        public static double LeftWallX = 0;
        public static double RightWallX = 1024;
        /// <summary>Space kept below the play area; the paddle is raised by it.</summary>
        public static double PlayAreaYOffset = 0;

        public static Game Game;
        public static Panel PanelSounds;
        public static Canvas PanelBalls;
        public static Canvas PanelBonus;
        public static TextBlock TextLevelName;
        public static Panel PanelTexts;
        public static Panel PanelStats;
        public static TextBlock TextScore;
        public static TextBlock TextCoins;
        public static TextBlock TextLife;

        public static Panel PanelRoot;
        public static Panel PanelBricks;

        public static Highscore HighscoreControl;
        public static Highscore HighscoreSlideControl;
        public static HighscoreReport HighscoreReportControl;
        public static SkillShopControl SkillShopControl;
        public static ChoosePathControl ChoosePathControl;
        public static LevelCompletedControl LevelCompletedControl;
        public static InstructionsControl InstructionsControl;
        public static Storyboard AnimEarthquake;
        public static Storyboard AnimEssenceShieldAppear;
        public static Storyboard AnimEssenceShieldDisappear;
        public static Storyboard AnimWallAppear;
        public static Storyboard AnimWallDisappear;
        public static Image ImageEssenceShieldEffect;
        public static Image ImageEssenceShieldRail;
        public static Image ImageWall;

        public static int CurrentBoomIndex = 0;
        public static int BoomAnimCount = 2;
        public static Storyboard[] BoomAnims;
        public static UIElement[] BoomElements;

        public static int CurrentBoomLeftWallIndex = 0;
        public static int BoomLeftWallAnimCount = 2;
        public static Storyboard[] BoomLeftWallAnims;
        public static UIElement[] BoomLeftWallElements;

        public static int CurrentBoomRightWallIndex = 0;
        public static int BoomRightWallAnimCount = 2;
        public static Storyboard[] BoomRightWallAnims;
        public static UIElement[] BoomRightWallElements;

        public static int CurrentBoomTopWallIndex = 0;
        public static int BoomTopWallAnimCount = 2;
        public static Storyboard[] BoomTopWallAnims;
        public static UIElement[] BoomTopWallElements;

        public static int CurrentBoomBottomWallIndex = 0;
        public static int BoomBottomWallAnimCount = 2;
        public static Storyboard[] BoomBottomWallAnims;
        public static UIElement[] BoomBottomWallElements;

        public static Canvas BoomContaier;

        public static int CurrentBoomFireIndex = 0;
        public static int BoomFireAnimCount = 2;
        public static Storyboard[] BoomFireAnims;
        public static UIElement[] BoomFireElements;

        public static FrameworkElement ElementBolt;
        public static RectangleGeometry BoltClipRect;
        public static Storyboard AnimBolt;

        #endregion

        #region Network

        public static ShockDataServiceClient ShockService = null;
        public static List<Level> Levels;

        #endregion
        /// <summary>
        /// Skip handling of a single full screen change
        /// </summary>
        public static bool IgnoreFullScreenChangeOnce = false;

        #region Multiple instances of sounds

        public static int CurrentMediaFireIndex = 0;
        public static int MediaFireCount = 5;
        public static MediaElement[] MediaFire;
        public static int CurrentMediaBrickExplodeIndex = 0;
        public static int MediaBrickExplodeCount = 10;
        public static MediaElement[] MediaBrickExplode;
        public static int CurrentMediaReceiveBonusIndex = 0;
        public static int MediaReceiveBonusCount = 5;
        public static MediaElement[] MediaReceiveBonus;
        public static MediaElement MediaPathChoice;
        public static Storyboard MediaPathChoiceFadeOut;
        public static Storyboard MediaPathChoiceFadeIn;
        #endregion

        #region Utility

        /// <summary>
        /// Builds the reverse digit table before any ConvertFromBase call can run.
        /// </summary>
        static Globals()
        {
            InitializeIndices();
        }
        public static Point ToScreen(Point p)
        {
            return new Point(p.X * Zoom, p.Y * Zoom);
        }
        /// <summary>
        /// An index past the end falls back to the last level. Level and Brick objects are built
        /// afresh, so changes to the returned level do not touch the template in Levels. Positions
        /// and sizes are truncated to int.
        /// </summary>
        public static Level GetLevel(int index)
        {
            if (index >= Levels.Count) index = Levels.Count - 1;
            Level level = new Level(Levels[index].Name);
            foreach (Brick brick in Levels[index].Bricks)
            {
                Brick b = new Brick(brick.Appearance, brick.Contents, brick.HasInfiniteLife, brick.Life,
                    (int)brick.Pos.X, (int)brick.Pos.Y, (int)brick.Size.Width, (int)brick.Size.Height);
                level.Bricks.Add(b);
                // Only bricks that drop something other than a bomb count towards TotalBonuses.
                if (brick.Contents != BonusContents.None && brick.Contents != BonusContents.Bomb)
                {
                    level.TotalBonuses++;
                }
            }
            return level;
        }
        /// <summary>
        /// Storyboard Completed handler: removes the sender from PanelRoot.Resources under the key
        /// that AddObject gave it, and drops the mapping as well.
        /// </summary>
        public static void RemoveStoryboard_Completed(object sender, EventArgs e)
        {
            PanelRoot.Resources.Remove(RemoveObject(sender));
        }
        /// <summary>
        /// Does nothing until TextDebug has been assigned.
        /// </summary>
        public static void ReportError(Exception e)
        {
            if (TextDebug == null) return;
            TextDebug.Visibility = Visibility.Visible;
            TextDebug.Text = string.Format("Error: {0}\r\nStack:\r\n{1}", e.Message, e.StackTrace);
        }

        public static void ShowStartLevelInfo(int levelIndex, int lives)
        {
            PanelTexts.Visibility = Visibility.Visible;
            PanelTexts.Opacity = 1.0;
            UpdateStartLevelSecretCodeInfo(levelIndex, lives);
        }
        public static void ShowLevelCompleted(LevelStats stats)
        {
            LevelCompletedControl.Show(stats);
        }
        public static void HideLevelCompleted()
        {
            LevelCompletedControl.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// The code depends on CurrentUser.Email, so each user sees different codes for the same
        /// level and lives.
        /// </summary>
        public static void UpdateStartLevelSecretCodeInfo(int levelIndex, int lives)
        {
            if (CurrentUser.IsLoggedIn)
            {
                TextSecretCodeInGame.Text = string.Format("Code {0}", GetSecretCode(levelIndex, lives));
            }
            else
            {
                TextSecretCodeInGame.Text = "Login or sign up to see secret codes";
            }
        }

        public static void HideStartLevelInfo()
        {
            AnimLevelFadeOut.Begin();
        }
        /// <summary>
        /// The width part of the file name comes from GetBestStockResolution applied to the current
        /// XResolution.
        /// </summary>
        public static string GetBackgroundImageUrl(string imageShortName)
        {
            return string.Format("http://www.shockgame.example/clientbin/Shock/Images/Backgrounds/{0}{1}.jpg",
                imageShortName, GetBestStockResolution((int)XResolution));
        }
        public static string GetSecretCode(int levelIndex, int lives)
        {
            // Packs both values into one int. Example: level 2 with 3 lives gives 264 + 3 + 10732
            // = 10999.
            int levelInfo = levelIndex * 132 + lives + 10732;
            // encode as string
            char[] chars = new char[2];
            // Split into high and low bytes: 10999 becomes chars 42 and 247.
            chars[0] = (char)(levelInfo / 256);
            chars[1] = (char)(levelInfo % 256);

            // Xorf appends a checksum char, so the code has three chars, which ConvertToBase
            // writes as six digits grouped as "xx-xxxx".
            string checksummed = Xorf(new string(chars), CurrentUser.Email + IAmALameCheater);
            return ConvertToBase(checksummed);
        }
        /// <summary>
        /// Needs the same CurrentUser.Email that was used when the code was made, or the checksum
        /// check fails. Both outputs stay 0 when it returns false.
        /// </summary>
        public static bool RetrieveLevelInfo(string code, out int levelIndex, out int lives)
        {
            levelIndex = 0;
            lives = 0;
            string s = ConvertFromBase(code);
            string verified = Xorb(s, CurrentUser.Email + IAmALameCheater);
            // A null result means the checksum failed; a one-char input comes back empty and is
            // rejected here as well.
            if (verified == null || verified.Length < 2) return false;
            int levelInfo;
            // Reverses the packing: 42 * 256 + 247 = 10999, minus 10732 gives 267, so lives is 3
            // and levelIndex is 2. This round-trips only while lives is below 132.
            levelInfo = (int)verified[0] * 256 + (int)verified[1];
            levelInfo -= 10732;
            lives = levelInfo % 132;
            levelIndex = levelInfo / 132;
            return true;
        }
        /// <summary>
        /// Reverses the checksummed xor; returns null if the checksum does not match
        /// </summary>
        public static string Xorb(string str, string key)
        {
            // The checksum starts from this seed, as in Xorf.
            const int NotFoundChecksumChar = (int)'#';
            int len = str.Length - 1; // last char is the checksum
            if (len < 0)
            {
                return null;
            }
            // A lone checksum char has no payload to check.
            if (len == 0)
            {
                return string.Empty; // no need for validation
            }
            int keyLen = key.Length;
            char[] chars = str.ToCharArray();
            char[] keyChars = key.ToCharArray();
            int checksum = NotFoundChecksumChar;
            // Applies exactly the same sequence of key chars to the same positions as Xorf; XOR
            // undoes itself, so the payload comes back.
            int end = Math.Max(len, keyLen);
            for (int i = 0; i < end; i++)
            {
                chars[i % len] ^= keyChars[i % keyLen];
            }
            // compact checksum
            for (int i = 0; i < len; i++)
            {
                // The checksum is taken over the recovered plaintext, which matches how Xorf
                // computed it before encrypting.
                checksum = checksum ^ (int)chars[i];
            }
            // The last char was never XORed, so it is compared as it is.
            if ((int)checksum != (int)chars[len]) return null;
            return new string(chars, 0, len); // drop checksum
        }
        /// <summary>
        /// Obfuscates a string with checksummed xor and base-36 encoding
        /// </summary>
        public static string HonestGameplayPlease(string str)
        {
            // Used to encode the sign-up fields before they are sent; unlike secret codes, the key
            // does not include the email.
            return ConvertToBase(Xorf(str, IAmALameCheater));
        }
        /// <summary>
        /// Fast checksummed xor
        /// </summary>
        public static string Xorf(string str, string key)
        {
            // Output is the XORed payload followed by one plain checksum char, so it is one char
            // longer than the input.
            const int NotFoundChecksumChar = (int)'#';
            int len = str.Length;
            int keyLen = key.Length;
            char[] chars = str.ToCharArray();
            char[] keyChars = key.ToCharArray();
            int checksum = NotFoundChecksumChar;
            // The loop runs over the longer of string and key, so every key char is used at least
            // once. When the key is longer, positions wrap and are XORed several times.
            int end = Math.Max(len, keyLen);
            // compact checksum
            for (int i = 0; i < len; i++)
            {
                // The checksum is taken over the plaintext before any XOR.
                checksum = checksum ^ (int)chars[i];
            }
            // xor
            for (int i = 0; i < end; i++)
            {
                chars[i % len] ^= keyChars[i % keyLen];
            }
            StringBuilder sb = new StringBuilder(len + 1);
            sb.Append(chars);
            // The checksum char is appended unencrypted; Xorb reads it from the last position.
            sb.Append((char)checksum);
            return sb.ToString();
        }
        /// <summary>
        /// Converts a char at a time
        /// </summary>
        public static string ConvertToBase(string s)
        {
            // Each char becomes two digits, its value divided by 36 and its value modulo 36,
            // looked up in digits.
            int len = s.Length;
            StringBuilder sb = new StringBuilder(len * 2 + 10);
            for (int i = 0; i < len; i++)
            {
                int x = (int)s[i];
                sb.Append(digits[x / nsBase]);
                sb.Append(digits[x % nsBase]);
                // Adds a dash after every even-indexed char. Three chars give "ab-", then "cd",
                // then "ef-", and the trailing dash is trimmed, leaving "ab-cdef".
                if (i % 2 == 0) sb.Append("-"); // dash separator
            }
            if (sb.Length > 0 && sb[sb.Length - 1] == '-') sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }
        /// <summary>
        /// Dashes are ignored, so users may type them or leave them out.
        /// </summary>
        public static string ConvertFromBase(string s)
        {
            s = s.Replace("-", string.Empty);
            int len = s.Length;
            // An odd leftover digit is dropped instead of being read as half a char.
            len = (len / 2) * 2; // make it even - drop last/first char if it was corrupted
            StringBuilder sb = new StringBuilder(len * 2 + 10);
            for (int i = 0; i < len; i += 2)
            {
                // Any char below 256 that is missing from digits reads as 0 in indices, so a
                // mistyped code usually fails the checksum later instead of decoding to something
                // else.
                sb.Append((char)(indices[(int)s[i]] * nsBase + indices[(int)s[i + 1]]));
            }
            return sb.ToString();
        }
        // convert to base 36
        static int nsBase = 36;
        /// <summary>
        /// The position of each char is its digit value; indices must be rebuilt from this exact
        /// order, and reordering it breaks existing codes.
        /// </summary>
        static char[] digits = new char[] { 'S', 'W', 'C', 'N', 'L', 'D', 'K', 'P', 'E', '5', 
            'J', 'G', '3', 'X', 'I', 'B', '7', 'R',
            '6', 'T', 'U', 'H', 'Y', 'M', 'F', 'Z', '9', 'V', '4', '0', '2', '1', '8', 'O', 
            'Q', 'A' };
        static int[] indices = null;
        /// <summary>
        /// Fills a 256-entry table that maps each digit char back to its position in digits.
        /// </summary>
        private static void InitializeIndices()
        {
            indices = new int[256];
            for (int i = 0; i < digits.Length; i++)
            {
                indices[(int)digits[i]] = i;
            }
        }
        #endregion
    }
}
