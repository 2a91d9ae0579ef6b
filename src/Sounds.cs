using System;
using System.Windows;
using System.Windows.Controls;
using Shock.RPG;

namespace Shock
{
    /// <summary>
    /// Plays the sound effects and the music. Each effect plays the next media element of its
    /// pool in turn, so that quick repeats overlap. The music plays the tracks of the chosen path,
    /// one after another, and the path choice music while a path is being chosen.
    /// </summary>
    static class Sounds
    {
        private const int ShortSoundCount = 10;

        private static MediaElement[] _shortSounds;
        private static int _currentShortSoundIndex = 0;
        private static MediaElement _music;
        private static bool _musicOn = true;
        private static bool _isPathChoicePlaying = false;

        /// <summary>
        /// The tracks of each path, indexed by GamePath value.
        /// </summary>
        private static MusicInfo[][] _pathTracks =
        {
            new MusicInfo[] { Track("MusicVillager1.mp3", "Harvest Morning", "Villager path"), Track("MusicVillager2.mp3", "Market Day", "Villager path") },
            new MusicInfo[] { Track("MusicDruid1.mp3", "Circle of Stones", "Druid path"), Track("MusicDruid2.mp3", "Mistletoe", "Druid path") },
            new MusicInfo[] { Track("MusicMoonGoddess1.mp3", "Silver Tide", "Moon Goddess path"), Track("MusicMoonGoddess2.mp3", "Night Chorus", "Moon Goddess path") },
            new MusicInfo[] { Track("MusicShockLord1.mp3", "Thunder Throne", "Shock Lord path"), Track("MusicShockLord2.mp3", "High Voltage", "Shock Lord path") },
            new MusicInfo[] { Track("MusicOldMan1.mp3", "Sleigh Ride", "Old Man path"), Track("MusicOldMan2.mp3", "Falling Snow", "Old Man path") },
            new MusicInfo[] { Track("MusicNeutral1.mp3", "Shock", null) },
        };
        private static MusicInfo[] _tracks = _pathTracks[(int)GamePath.ShockLord];
        private static int _currentTrack = 0;

        /// <summary>
        /// Creates in the panel the media elements that the page does not hold: the pool of
        /// Globals.MediaBrickExplode, the players of short sounds and the music player.
        /// </summary>
        public static void Init(Panel panel)
        {
            Globals.MediaBrickExplode = new MediaElement[Globals.MediaBrickExplodeCount];
            for (int i = 0; i < Globals.MediaBrickExplodeCount; i++)
            {
                Globals.MediaBrickExplode[i] = AddMedia(panel);
                Globals.MediaBrickExplode[i].AutoPlay = false;
                Globals.MediaBrickExplode[i].Source = new Uri("BrickExplode.mp3", UriKind.Relative);
            }
            _shortSounds = new MediaElement[ShortSoundCount];
            for (int i = 0; i < ShortSoundCount; i++)
            {
                _shortSounds[i] = AddMedia(panel);
            }
            _music = AddMedia(panel);
            _music.MediaEnded += new RoutedEventHandler(Music_MediaEnded);
        }

        /// <summary>
        /// Whether music plays. Turning it on plays the path choice music while a path is being
        /// chosen, else the current track; turning it off stops all music.
        /// </summary>
        public static bool MusicOn
        {
            get { return _musicOn; }
            set
            {
                _musicOn = value;
                if (!value)
                {
                    _music.Stop();
                    Globals.MediaPathChoice.Stop();
                    _isPathChoicePlaying = false;
                }
                else if (Globals.ChoosePathControl.IsChoosing)
                {
                    PlayPathChoiceIfNeeded();
                }
                else
                {
                    PlayTrack();
                }
            }
        }

        /// <summary>
        /// Picks the tracks of the path, starting from its first; they play when the main music
        /// starts next.
        /// </summary>
        public static void SetGamePath(GamePath path)
        {
            _tracks = _pathTracks[(int)path];
            _currentTrack = 0;
        }

        /// <summary>
        /// Plays the next track of the path, after its last the first.
        /// </summary>
        public static void PlayNextTrack()
        {
            _currentTrack = (_currentTrack + 1) % _tracks.Length;
            PlayTrack();
        }

        /// <summary>
        /// Plays the previous track of the path, before its first the last.
        /// </summary>
        public static void PlayPreviousTrack()
        {
            _currentTrack = (_currentTrack + _tracks.Length - 1) % _tracks.Length;
            PlayTrack();
        }

        /// <summary>
        /// Fades the path choice music in instead of the main music, unless music is off or it
        /// plays already.
        /// </summary>
        public static void PlayPathChoiceIfNeeded()
        {
            if (!_musicOn || _isPathChoicePlaying)
            {
                return;
            }
            _isPathChoicePlaying = true;
            _music.Stop();
            Globals.MediaPathChoiceFadeOut.Stop();
            Globals.MediaPathChoice.Stop();
            Globals.MediaPathChoice.Play();
            Globals.MediaPathChoiceFadeIn.Begin();
        }

        /// <summary>
        /// Fades out the path choice music, stopping it when faded, and starts the current track.
        /// </summary>
        public static void StopPathChoiceAndStartMainMusic()
        {
            if (_isPathChoicePlaying)
            {
                _isPathChoicePlaying = false;
                Globals.MediaPathChoiceFadeOut.Completed -= new EventHandler(PathChoiceFadeOut_Completed);
                Globals.MediaPathChoiceFadeOut.Completed += new EventHandler(PathChoiceFadeOut_Completed);
                Globals.MediaPathChoiceFadeOut.Begin();
            }
            PlayTrack();
        }

        /// <summary>
        /// Plays a sound file, named relative to the application, at a volume from 0 to 1.
        /// </summary>
        public static void PlayShortSound(string fileName, double volume)
        {
            MediaElement media = _shortSounds[_currentShortSoundIndex];
            _currentShortSoundIndex = (_currentShortSoundIndex + 1) % ShortSoundCount;
            media.Volume = volume;
            media.Source = new Uri(fileName, UriKind.Relative);
            media.Play();
        }

        /// <summary>
        /// The weapon fires.
        /// </summary>
        public static void Fire()
        {
            Replay(Globals.MediaFire, ref Globals.CurrentMediaFireIndex);
        }

        /// <summary>
        /// The paddle catches a bonus.
        /// </summary>
        public static void ReceiveBonus()
        {
            Replay(Globals.MediaReceiveBonus, ref Globals.CurrentMediaReceiveBonusIndex);
        }

        /// <summary>
        /// A brick is destroyed: ice and glass shatter, the others explode.
        /// </summary>
        public static void BrickExplode(BrickAppearance appearance)
        {
            if (appearance == BrickAppearance.Ice || appearance == BrickAppearance.Glass || appearance == BrickAppearance.GlassCracked)
            {
                PlayShortSound("Shatter.mp3", 0.8);
            }
            else
            {
                Replay(Globals.MediaBrickExplode, ref Globals.CurrentMediaBrickExplodeIndex);
            }
        }

        /// <summary>
        /// A ball hits a brick that survives, or freezes it into ice.
        /// </summary>
        public static void HitBrick(BrickAppearance appearance)
        {
            PlayShortSound(appearance == BrickAppearance.Hard ? "HitHard.mp3" :
                appearance == BrickAppearance.Ice ? "Freeze.mp3" : "HitBrick.mp3", 0.6);
        }

        /// <summary>
        /// An earthquake shakes the bricks.
        /// </summary>
        public static void Earthquake()
        {
            PlayShortSound("Earthquake.mp3", 1.0);
        }

        /// <summary>
        /// The balls turn to plasma.
        /// </summary>
        public static void PlasmaBall()
        {
            PlayShortSound("PlasmaBall.mp3", 0.8);
        }

        /// <summary>
        /// The magnet paddle catches a ball.
        /// </summary>
        public static void MagnetAttach()
        {
            PlayShortSound("MagnetAttach.mp3", 0.7);
        }

        /// <summary>
        /// A ball bounces off the paddle.
        /// </summary>
        public static void HitPaddle()
        {
            PlayShortSound("HitPaddle.mp3", 0.6);
        }

        /// <summary>
        /// A ball bounces off a wall.
        /// </summary>
        public static void HitWalls()
        {
            PlayShortSound("HitWall.mp3", 0.5);
        }

        private static MusicInfo Track(string fileName, string title, string subtitle)
        {
            MusicInfo track = new MusicInfo();
            track.FileName = fileName;
            track.Title = title;
            track.Subtitle = subtitle;
            return track;
        }

        private static MediaElement AddMedia(Panel panel)
        {
            MediaElement media = new MediaElement();
            panel.Children.Add(media);
            return media;
        }

        /// <summary>
        /// Plays the pool's element at the index from its start, and moves the index on.
        /// </summary>
        private static void Replay(MediaElement[] pool, ref int index)
        {
            MediaElement media = pool[index];
            index = (index + 1) % pool.Length;
            media.Stop();
            media.Play();
        }

        private static void PlayTrack()
        {
            if (!_musicOn || _isPathChoicePlaying)
            {
                return;
            }
            MusicInfo track = _tracks[_currentTrack];
            _music.Source = new Uri(track.FileName, UriKind.Relative);
            _music.Play();
            Globals.Announcer.Announce(track.Title, track.Subtitle);
        }

        private static void Music_MediaEnded(object sender, RoutedEventArgs e)
        {
            PlayNextTrack();
        }

        private static void PathChoiceFadeOut_Completed(object sender, EventArgs e)
        {
            Globals.MediaPathChoice.Stop();
        }
    }
}
