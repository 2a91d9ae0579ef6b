/*
 * Holds the game's shared tuning values and lookup tables: design-unit layout sizes; paddle, ball,
 * brick and bonus sizes and speeds; score values; and role-path constants in the nested RPG class.
 * The static constructor reads the embedded ball XAML and turns each image path table into
 * relative URIs once. The Get...Uri methods then index those arrays by enum value, so each table's
 * order must follow its enum. Bonus selection goes through GetRealBonus: it keeps a brick's bonus
 * when the learned skills allow it, and otherwise draws from a table that
 * UpdateRandomBonusesTableOnSkillsChange must refill whenever skills change. The class also parses
 * level XML into Level and Brick objects and maps scores and reflex ratings to ranks, titles and
 * item info.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using Shock.RPG;
using System.Windows;
using System.IO;
using System.Xml;

namespace Shock
{
    static class Defaults
    {
        public static int OldManFreezeChance = 1;
        public static TimeSpan ShatterEffectTimeSpan = TimeSpan.FromSeconds(0.3); 

        /// <summary>
        /// values below are in units of the design resolution 
        /// of the visual elements for which they are calculated
        /// whatever is independent of resolution - stays as is
        /// </summary>
        public const int XMin = 0;
        public const int XMax = 1024; 
        public const int YMin = 0;
        public const int YMax = 768;
        public static readonly TimeSpan TimeoutForBallHittingHardBricksOnlyLong = TimeSpan.FromSeconds(10.0);
        public static readonly TimeSpan TimeoutForBallHittingHardBricksOnlyShort = TimeSpan.FromSeconds(2.0);
        public const int OldManChanceForGiftWrap = 10; // in %
        public const int ChanceSnowballToFreezeNormalBrick = 30; // in %
        public const int ReflexLostBonusPenalty = 10;
        public const int ReflexGotBonusValue = 10;
        public const int ReflexTeleportExitDirectHitBonus = 2;
        public const int ReflexExplosionExitDirectHitBonus = 10;
        public const int ReflexBallDroppedPenalty = 5;
        public const int Reflex2ndLastBallDroppedPenalty = 8;
        public const int ReflexLastBallDroppedPenalty = 9;
        public const int InitialPaddleCount = 2;
        public const int TimerUpdateFreqMsec = 10;
        private const double Zoom = 1;

        /// <summary>
        /// Paddle Defaults
        /// </summary>
        public const double PaddleHeight = 50;
        public const double PaddlePositionX = 472;
        public const double PaddleBottomMargin = 0; // from the bottom of the screen
        public const double PaddleSideMargin = 2; // from the left/right of the screen
        public const double PaddleWidth = 80;
        public const double PaddleWidthIncrement = 20;
        public const double PaddleMinWidth = 39.6;
        public const double PaddleMaxWidth = 160;
        public const double PaddlePaddingImageWidthScreen = 19.8; // on screen
        public const PaddleState PaddleInitialState = PaddleState.Normal;

        /// <summary>
        /// Ball Defaults
        /// </summary>

        /// <summary>
        /// BallRadius - in screen coords
        /// </summary>
        public const double BallRadius = 10;


        public const double BallX = 512;
        public const double BallY = 460;

        public static Point BallPos = new Point(BallX, BallY);
        public static Point BallDirection = new Point(0, 1);

        // the inital speed is 0.4
        // each bounce will increase that by 0.003
        public static double BallSpeedIncrement = 0.1;
        public static double BallSpeedIncrementPerHit = 0.003;
        public const double BallSpeed = 0.4;

        public static double BallRadiusIncrement = 7;
        
        // these are in screen coords for collision detection
        public static double BallMinRadius = 5;
        public static double BallMaxRadius = 25;

        /// <summary>
        /// always in proportion to the screen resolution
        /// </summary>
        public static double BallMinSpeed 
        {
            // With no game yet, or on any path other than ShockLord, the floor is 0.1. The
            // ShockLord path raises it to 0.2, taken from RPG.
            get
            {
                if (Globals.Game == null)
                    return 0.1;
                if (Globals.Game.ChosenPath == GamePath.ShockLord)
                    return RPG.ShockLordBallMinSpeed;
                else
                    return 0.1;
            }
        }
        
        public static double BallMaxSpeed 
        {
            // Follows BallMinSpeed: 1.0 normally, and 1.4 from RPG on the ShockLord path. That
            // path therefore plays within a 0.2 to 1.4 speed range instead of 0.1 to 1.0.
            get
            {
                if (Globals.Game == null)
                    return 1.0;
                if (Globals.Game.ChosenPath == GamePath.ShockLord)
                    return RPG.ShockLordBallMaxSpeed;
                else
                    return 1.0;
            }
        }

        /// <summary>
        /// Brick
        /// </summary>
        public const double BrickMargin = 2;

        /// <summary>
        /// Brick width and height
        /// </summary>
        public const double BrickWidth = 101;
        public const double BrickHeight = 27;

        /// <summary>
        /// Bonus width, height and falling speed
        /// </summary>
        public const double BonusWidth = 64;
        public const double BonusHeight = 64;
        public const double BonusSpeed = 0.15;

        /// <summary>
        /// The game score for each coin
        /// </summary>
        public const int PointsPerCoin = 3750;

        /// <summary>
        /// Game scores
        /// </summary>
        public const int ScorePerHitNormal = 25;
        public const int ScorePerHitNormalHard = 1;
        public const int ScorePerHitPlasma = 48;
        public const int ScorePerHitShatterGlassWithSnowball = 205;
        public const int ScorePerHitPlasmaHard = 455;
        public const int ScorePerHitWeapon = 49;
        public const int ScorePerBonus = 400;

        /// <summary>
        /// Text of the embedded Shock.Balls.xaml resource. It is set by the static constructor.
        /// </summary>
        public static string XamlBalls = null;
        /// <summary>
        /// Indexed by the integer value of ReflexesRating in GetReflexesUri, so the entry order
        /// must follow that enum.
        /// </summary>
        private static string[] _reflexesImageNames = {"Shock/Images/Reflexes/turtle.png", 
                                                    "Shock/Images/Reflexes/human.png", 
                                                    "Shock/Images/Reflexes/cat.png", 
                                                    "Shock/Images/Reflexes/snake.png", 
                                                    "Shock/Images/Reflexes/god.png"};

        private static Uri[] _reflexesBitmaps;

        /// <summary>
        /// Same order as the large table, plus a Shy image; GetReflexesImageSourceSmall reads it.
        /// </summary>
        private static string[] _reflexesImageNamesSmall = {"Shock/Images/Reflexes/turtle_small.png", 
                                                    "Shock/Images/Reflexes/human_small.png", 
                                                    "Shock/Images/Reflexes/cat_small.png", 
                                                    "Shock/Images/Reflexes/snake_small.png", 
                                                    "Shock/Images/Reflexes/god_small.png",
                                                    "Shock/Images/Reflexes/shy_small.png"};

        private static Uri[] _reflexesBitmapsSmall;
        
        /// <summary>
        /// paths to bonus and brick images
        /// </summary>
        private static string[] _brickImageNames = { 
                                                    "Images/Bricks/stone.png", 
	                                                "Images/Bricks/redBright.png",
	                                                "Images/Bricks/reddark.png",
	                                                "Images/Bricks/green.png",
	                                                "Images/Bricks/yellow.png",
	                                                "Images/Bricks/purple.png",
	                                                "Images/Bricks/gray.png",
	                                                "Images/Bricks/blue.png",
	                                                "Images/Bricks/chaos.png",
	                                                "Images/Bricks/chaos_exploding.png",
	                                                "Images/Bricks/explosion.png",
	                                                "Images/Bricks/teleport.png",
	                                                "Images/Bricks/Glass_Big.png",
	                                                "Images/Bricks/GlassCracked_Big.png",
                                                    "Images/Bricks/ice.png",
	                                                "Images/Bricks/NoBrick.png"};
        private static Uri[] _brickBitmaps;


        /// <summary>
        /// Thirty entries, indexed by (int)BonusContents in GetBonusUri, so their order must follow
        /// that enum.
        /// </summary>
        private static string[] _bonusImageNames = {
                                                    "Images/Bonuses/_Balls3.png",
                                                    "Images/Bonuses/_Balls7.png",
                                                    "Images/Bonuses/_Magnet.png",
                                                    "Images/Bonuses/_Weapon.png",
                                                    "Images/Bonuses/_SpeedUp.png",
                                                    "Images/Bonuses/_SlowDown.png",
                                                    "Images/Bonuses/_EnlargeBalls.png",
                                                    "Images/Bonuses/_ReduceBalls.png",
                                                    "Images/Bonuses/_PlasmaBalls.png",
                                                    "Images/Bonuses/_NormalBalls.png",
                                                    "Images/Bonuses/_ExtraLife.png",
                                                    "Images/Bonuses/_ExpandPaddle.png",
                                                    "Images/Bonuses/_ReducePaddle.png",
                                                    "Images/Bonuses/_NormalPaddle.png",
                                                    "Images/Bonuses/_Bomb.png",
														"Images/Bonuses/_coin.png",
                                                    "Images/Bonuses/_building.png",
                                                    "Images/Bonuses/_earthquake.png",
                                                    "Images/Bonuses/_essenceshield.png",
                                                    "Images/Bonuses/_fireplay.png",
                                                    "Images/Bonuses/_globe.png",
                                                    "Images/Bonuses/_luck.png",
                                                    "Images/Bonuses/_pigmaster.png",
                                                    "Images/Bonuses/_waterplane.png",
                                                    "Images/Bonuses/_snow.png",
                                                    "Images/Bonuses/_gift.png",
                                                    "Images/Bonuses/_shatteringstorm.png",
                                                    "Images/Bonuses/_frozenplain.png",
                                                    "Images/Bonuses/_shoutofthenorth.png",

                                                    "Images/Bonuses/_Random.png",  // Random is the last here


                                                    };
		private static Uri[] _bonusBitmaps;

        /// <summary>
        /// One generator shared by every bonus roll and by RPG.HasChance.
        /// </summary>
        public static Random RandomGenerator = new Random();
        /// <summary>
        /// Lists the bonuses the current skills allow, in enum order.
        /// UpdateRandomBonusesTableOnSkillsChange fills it. The 31 slots match the 31 values that
        /// method tests, and only the first _randomBonusesTableCount entries are meaningful.
        /// </summary>
        private static BonusContents[] _randomBonusesTable = new BonusContents[31];
        /// <summary>
        /// Stays zero until the table is first filled. GetRandomBonus needs the table filled before
        /// it is called, because Random.Next(0) returns 0 and would read slot 0 whether or not it
        /// was set.
        /// </summary>
        private static int _randomBonusesTableCount = 0;

        /// <summary>
        /// Converts degrees to a unit vector in screen coordinates, where Y grows downward. 0
        /// degrees gives (0, -1), pointing up, and 90 degrees gives (-1, 0), pointing left.
        /// </summary>
        private static Point DirectionFromAngle(double angle)
        {
            double angleRad = angle * Math.PI / 180.0;
            return new Point(-Math.Sin(angleRad), -Math.Cos(angleRad));
        }

        /// <summary>
        /// Runs before the first use of any Defaults member. If GetResource throws here, for
        /// example because a resource is absent, every later access to Defaults fails with a type
        /// initialization error.
        /// </summary>
        static Defaults()
        {
                    
        XamlBalls = GetResource("Shock.Balls.xaml");
  

        // convert these to URI objects in the constructor - cheaper that way
			_brickBitmaps = new Uri[_brickImageNames.Length];
			for (int i = 0; i < _brickImageNames.Length; i++)
			{
				_brickBitmaps[i] = new Uri(_brickImageNames[i], UriKind.Relative);
			}

            _bonusBitmaps = new Uri[_bonusImageNames.Length];
			for (int i = 0; i < _bonusImageNames.Length; i++)
			{
                _bonusBitmaps[i] = new Uri(_bonusImageNames[i], UriKind.Relative);
			}

            _reflexesBitmaps = new Uri[_reflexesImageNames.Length];
            for(int i = 0;i<_reflexesImageNames.Length;i++)
            {
                _reflexesBitmaps[i] = new Uri(_reflexesImageNames[i],UriKind.Relative);
            }

            _reflexesBitmapsSmall = new Uri[_reflexesImageNamesSmall.Length];
            for (int i = 0; i < _reflexesImageNamesSmall.Length; i++)
            {
                _reflexesBitmapsSmall[i] = new Uri(_reflexesImageNamesSmall[i], UriKind.Relative);
            }
        }

        /// <summary>
        /// A brick's bonus is kept only when it is not Random and the skills allow it; otherwise a
        /// random draw replaces it. For example, a Snowball brick without OldManSnowball learned
        /// yields a random bonus. A brick marked None also always draws, because CanSpawnBonus
        /// rejects None.
        /// </summary>
        public static BonusContents GetRealBonus(BonusContents brickContents,uint skills)
        {
            if (brickContents == BonusContents.Random ||
                !CanSpawnBonus(brickContents, skills))
            {
                brickContents = GetRandomBonus();
            }
            return brickContents;
        }

        /// <summary>
        /// Each skill-bound bonus needs its skill in the mask. None never spawns. Every other value
        /// passes through the default branch, including Random and ExtraLife.
        /// </summary>
        private static bool CanSpawnBonus(BonusContents bonus,uint skills)
        {
            switch (bonus)
            {
                case BonusContents.None: return false;
                case BonusContents.Wall: return HasLearned(skills, Skills.VillagerBuilding);
                case BonusContents.Earthquake: return HasLearned(skills, Skills.DruidEarthquake);
                case BonusContents.EssenceShield: return HasLearned(skills, Skills.GoddessEssenceShield);
                case BonusContents.FireBalls: return HasLearned(skills, Skills.DruidFireplay);
                case BonusContents.GlobeLightning: return HasLearned(skills, Skills.ShockLordLightning);
                case BonusContents.Luck: return HasLearned(skills, Skills.VillagerLuck);
                case BonusContents.Pigmaster: return HasLearned(skills, Skills.VillagerPigmaster);
                case BonusContents.Waterworld: return HasLearned(skills, Skills.DruidWaterPlane);
                case BonusContents.Snowball: return HasLearned(skills, Skills.OldManSnowball);
                case BonusContents.GiftBox: return HasLearned(skills, Skills.OldManGiftBox);
                case BonusContents.ShatteringStorm: return HasLearned(skills, Skills.OldManShatteringStorm);
                case BonusContents.FrozenPlain: return HasLearned(skills, Skills.OldManFrozenPlain);
                case BonusContents.ShoutOfTheNorth: return HasLearned(skills, Skills.OldManShoutOfTheNorth);
                
                default:
                    return true;
            }
        }

        /// <summary>
        /// Rebuilds the table from scratch by testing the integer values 0 through 30 against the
        /// new skills, keeping enum order. Unrestricted values such as Random and ExtraLife are
        /// included too; GetRandomBonus turns those two into None when drawn.
        /// </summary>
        public static void UpdateRandomBonusesTableOnSkillsChange(uint skills)
        {
            _randomBonusesTableCount = 0;
            for (int i = 0; i < 31; i++)
            {
                BonusContents bonus = (BonusContents)i;
                if (CanSpawnBonus(bonus, skills))
                {
                    _randomBonusesTable[_randomBonusesTableCount] = bonus;
                    _randomBonusesTableCount++;
                }
            }
        }

        /// <summary>
        /// Every bit of the skill value must be set in the mask. For example, mask 0b0110 has skill
        /// 0b0100 but not 0b1100.
        /// </summary>
        public static bool HasLearned(uint setOfSkills, Skills skill)
        {
            return (setOfSkills & (uint)skill) == (uint)skill;
        }

        /// <summary>
        /// Rolls in a fixed order: extra life first, then coin, then a uniform pick from the skill
        /// table. Each later roll happens only if the earlier ones miss. Globals.Game must be set
        /// before this is called.
        /// </summary>
        public static BonusContents GetRandomBonus()
        {
            int coinChance = 20;
            int modifier = 1; // from the shock lord we take some of the luck away

            if (Globals.Game.ChosenPath == GamePath.ShockLord)
                modifier = 2;

            // Next(100) gives 0–99 and Next(200) gives 0–199, so an extra life comes 1 time in 100
            // normally and 1 in 200 on the ShockLord path.
            if (RandomGenerator.Next(100 * modifier) < 1) // 1% to get an extra life
            {
                return BonusContents.ExtraLife;
            }

            if (Globals.Game.HasLearned(Skills.VillagerLuck))
                coinChance = (int)(coinChance * Defaults.RPG.LuckChanceForCoinsMultiplier);

            if (RandomGenerator.Next(100) < coinChance)
            {
                return BonusContents.Coin;
            }
			
            // A pick of Random or ExtraLife becomes None. Extra lives therefore come only from the
            // first roll, and Random never reaches the caller from this method.
            BonusContents result = _randomBonusesTable[RandomGenerator.Next(_randomBonusesTableCount)];
            if (result == BonusContents.Random || result == BonusContents.ExtraLife)
                return BonusContents.None;
            else
                return result;

        }

        /// <summary>
        /// Names are exact and case-sensitive. Any other string, including null, reaches the
        /// default branch and throws ArgumentException, which aborts LoadLevelsFromXml.
        /// </summary>
        public static BrickAppearance BrickAppearanceFromString(string str)
        {
            switch (str)
            {
                case "Hard": return BrickAppearance.Hard;
                case "Color1": return BrickAppearance.Color1;
                case "Color2": return BrickAppearance.Color2;
                case "Color3": return BrickAppearance.Color3;
                case "Color4": return BrickAppearance.Color4;
                case "Color5": return BrickAppearance.Color5;
                case "Color6": return BrickAppearance.Color6;
                case "Color7": return BrickAppearance.Color7;
                case "Chaos": return BrickAppearance.Chaos;
                case "ChaosExploding": return BrickAppearance.ChaosExploding;
                case "Explosion": return BrickAppearance.Explosion;
                case "Teleport": return BrickAppearance.Teleport;
                case "Glass": return BrickAppearance.Glass;
                case "GlassCracked": return BrickAppearance.GlassCracked;
                case "Ice": return BrickAppearance.Ice;
                case "NoBrick": return BrickAppearance.NoBrick;

                default:
                    throw new ArgumentException("Brick string is invalid");
            }
        }
        /// <summary>
        /// Accepts each bonus name plus "Random" and "None". As with bricks, any other string,
        /// including null, throws ArgumentException.
        /// </summary>
        public static BonusContents BonusContentsFromString(string str)
        {
            switch (str)
            {
                case "Balls3": return BonusContents.Balls3;
                case "Balls7": return BonusContents.Balls7;
                case "Magnet": return BonusContents.Magnet;
                case "Weapon": return BonusContents.Weapon;
                case "SpeedUp": return BonusContents.SpeedUp;
                case "SlowDown": return BonusContents.SlowDown;
                case "EnlargeBalls": return BonusContents.EnlargeBalls;
                case "ReduceBalls": return BonusContents.ReduceBalls;
                case "PlasmaBalls": return BonusContents.PlasmaBalls;
                case "NormalBalls": return BonusContents.NormalBalls;
                case "ExtraLife": return BonusContents.ExtraLife;
                case "ExpandPaddle": return BonusContents.ExpandPaddle;
                case "ReducePaddle": return BonusContents.ReducePaddle;
                case "NormalPaddle": return BonusContents.NormalPaddle;
                case "Bomb": return BonusContents.Bomb;
				case "Coin": return BonusContents.Coin;

                case "Wall": return BonusContents.Wall;
                case "Earthquake": return BonusContents.Earthquake;
                case "EssenceShield": return BonusContents.EssenceShield;
                case "FireBalls": return BonusContents.FireBalls;
                case "GlobeLightning": return BonusContents.GlobeLightning;
                case "Luck": return BonusContents.Luck;
                case "Pigmaster": return BonusContents.Pigmaster;
                case "Waterworld": return BonusContents.Waterworld;
                case "Snowball": return BonusContents.Snowball;
                case "GiftBox": return BonusContents.GiftBox;
                case "ShatteringStorm": return BonusContents.ShatteringStorm;
                case "FrozenPlain": return BonusContents.FrozenPlain;
                case "ShoutOfTheNorth": return BonusContents.ShoutOfTheNorth;
                case "Random": return BonusContents.Random;
                case "None": return BonusContents.None;
                default:
                    throw new ArgumentException("Brick string is invalid");
            }
        }

        /// <summary>
        /// Loads the level set from the Shock.Levels.xml resource embedded in this assembly.
        /// </summary>
        static public List<Level> LoadLevels()
        {
            string levels = GetResource("Shock.Levels.xml");
            return LoadLevelsFromXml(levels);
        }

        /// <summary>
        /// Walks the XML once, in document order. Each Level element gives its Name attribute to a
        /// new Level. Each Brick child of its Bricks element is then turned into a Brick from its
        /// attributes, and the level is added even when it has no bricks.
        /// </summary>
        static public List<Level> LoadLevelsFromXml(string xmlText)
        {
            List<Level> levels = new List<Level>(10);
            XmlReader reader = XmlReader.Create(new StringReader(xmlText));
            Level level;
            while (true)
            {
                // When no Level element remains, ReadToFollowing leaves the reader at end of
                // input. IsStartElement then returns false and the loop ends.
                reader.ReadToFollowing("Level");
                if (!reader.IsStartElement("Level"))
                {
                    break;
                }

                level = new Level(reader.GetAttribute("Name"));
                reader.ReadToDescendant("Bricks");
                // look for the first child, it might not exist
                if (!reader.IsEmptyElement && reader.ReadToDescendant("Brick"))
                {
                    do
                    {
                        // Boolean.Parse and Int32.Parse throw on a missing or malformed attribute,
                        // so a single bad brick aborts the whole load.
                        Brick brick = new Brick(BrickAppearanceFromString(reader.GetAttribute("Appearance")),
                                                BonusContentsFromString(reader.GetAttribute("Contents")),
                                                Boolean.Parse(reader.GetAttribute("HasInfiniteLife")),
                                                Int32.Parse(reader.GetAttribute("Life")),
                                                Int32.Parse(reader.GetAttribute("PosX")),
                                                Int32.Parse(reader.GetAttribute("PosY")),
                                                Int32.Parse(reader.GetAttribute("Width")),
                                                Int32.Parse(reader.GetAttribute("Height")));
                        level.Bricks.Add(brick);
                    } while (reader.ReadToNextSibling("Brick"));
                }
                levels.Add(level);
            }
            reader.Close();
            return levels;
        }

		/// <summary>
		/// Uses the rating's integer value as the array index. A value beyond the five entries
		/// throws IndexOutOfRangeException.
		/// </summary>
		public static Uri GetReflexesUri(ReflexesRating reflexesRating)
		{
			return _reflexesBitmaps[(int)reflexesRating];
		}
		private static Uri GetReflexesUriSmall(ReflexesRating reflexesRating)
		{
			return _reflexesBitmapsSmall[(int)reflexesRating];
		}
		/// <summary>
		/// Builds a new BitmapImage on every call; callers do not share one instance.
		/// </summary>
		public static ImageSource GetReflexesImageSourceSmall(ReflexesRating reflexesRating)
		{
			return new BitmapImage(GetReflexesUriSmall(reflexesRating));
		}

		/// <summary>
		/// The URI is chosen only by the appearance's integer value.
		/// </summary>
		public static Uri GetBrickUri(BrickAppearance appearance, double xResolution)
		{
			return _brickBitmaps[(int)appearance];
		}

        /// <summary>
        /// Bonus.Create builds each bonus image from the URI returned here.
        /// </summary>
        public static Uri GetBonusUri(BonusContents bonusContents)
        {
            return _bonusBitmaps[(int)bonusContents];
        }

        /// <summary>
        /// Each band includes its lower bound: 11999 is Rookie, 12000 is Advanced, and 300000 or
        /// more is Game God.
        /// </summary>
        public static string RankFromScore(int score)
        {
            if (score < 12000) return "Rookie";
            if (score < 24000) return "Advanced";
            if (score < 40000) return "Expert";
            if (score < 100000) return "Master";
            if (score < 300000) return "Grandmaster";
            return "Game God";
        }

        /// <summary>
        /// Clamps values above 100 before formatting, so 130 shows as "God (100%)". Any negative
        /// value shows as just "Shy", with no percentage.
        /// </summary>
        public static string ReflexStringFromRating(int reflexes)
        {
            if (reflexes > 100) reflexes = 100;
            if (reflexes < 0) return "Shy";
            return string.Format("{0} ({1}%)",ReflexTitleFromRating(reflexes),reflexes);
        }

		/// <summary>
		/// Uses the same limits as RankFromScore; keep the two in step so a rank's name and info
		/// agree.
		/// </summary>
		public static GameItemInfo RankInfoFromScore(int score)
		{
			if (score < 12000) return GameItemInfo.RankRookie;
			if (score < 24000) return GameItemInfo.RankAdvanced;
			if (score < 40000) return GameItemInfo.RankExpert;
			if (score < 100000) return GameItemInfo.RankMaster;
			if (score < 300000) return GameItemInfo.RankGrandmaster;
			return GameItemInfo.RankGameGod;
		}

		/// <summary>
		/// Shy and any value not listed fall through to ReflexesShy.
		/// </summary>
		public static GameItemInfo ReflexesInfoFromRating(ReflexesRating reflexes)
		{
			switch (reflexes)
			{
				case ReflexesRating.Turtle: return GameItemInfo.ReflexesTurtle;
				case ReflexesRating.Human: return GameItemInfo.ReflexesHuman;
				case ReflexesRating.Cat: return GameItemInfo.ReflexesCat;
				case ReflexesRating.Snake: return GameItemInfo.ReflexesSnake;
				case ReflexesRating.God: return GameItemInfo.ReflexesGod;
				case ReflexesRating.Shy:
				default: return GameItemInfo.ReflexesShy;
			}
		}
        /// <summary>
        /// Converts a numeric rating to its band, then to that band's title.
        /// </summary>
        private static string ReflexTitleFromRating(int reflexes)
        {
            return TitleFromReflexes(ReflexesFromRating(reflexes));
        }

        private static string TitleFromReflexes(ReflexesRating reflexes)
        {
            switch (reflexes)
            {
                case ReflexesRating.Turtle:
                    return "Turtle";
                case ReflexesRating.Human:
                    return "Human";
                case ReflexesRating.Cat:
                    return "Cat";
                case ReflexesRating.Snake:
                    return "Snake";
                case ReflexesRating.God:
                    return "God";
                case ReflexesRating.Shy:
                default:
                    return "Shy";
            }
        }

        /// <summary>
        /// Each band includes its lower bound: 0–19 Turtle, 20–39 Human, 40–69 Cat, 70–89 Snake,
        /// and 90 or more God. Negative values are Shy, and values over 100 are clamped first,
        /// which still gives God.
        /// </summary>
        public static ReflexesRating ReflexesFromRating(int reflexes)
        {
            if (reflexes > 100) reflexes = 100;
            if (reflexes < 0) return ReflexesRating.Shy;
            if (reflexes < 20) return ReflexesRating.Turtle;
            if (reflexes < 40) return ReflexesRating.Human;
            if (reflexes < 70) return ReflexesRating.Cat;
            if (reflexes < 90) return ReflexesRating.Snake;
            return ReflexesRating.God;
        }

        /// <summary>
        /// Day without a leading zero and the abbreviated month name, taken from the current
        /// culture; the year is left out.
        /// </summary>
        public static string DateStringFromDate(DateTime date)
        {
            return date.ToString("d MMM");
        }
        

        /// <summary>
        /// Reads an embedded resource by its full manifest name. If the name is absent, the stream
        /// is null and the StreamReader constructor throws ArgumentNullException.
        /// </summary>
        public static string GetResource(string embeddedResourceName)
        {
            string result;
            Stream stream = typeof(Defaults).Assembly.GetManifestResourceStream(embeddedResourceName);

            using (StreamReader reader = new StreamReader(stream))
            {
                result = reader.ReadToEnd();
            }
            return result;
        }

        /// <summary>
        /// Tuning values for the role paths. Percent chances here are whole numbers compared
        /// against Random.Next(100) in HasChance.
        /// </summary>
        public static class RPG
        {
            // constants 
            // the item has some % chance to be the corresponding item
            // the number is a whole Percent number between 1 and 100
            
            public const int LuckCoinsMin = 1;
            public const int LuckCoinsMax = 5;
            public const int WaterworldDecrementMultiplierMin = 1;
            public const int WaterworldDecrementMultiplierMax = 3;
            public const int EarthquakeBrickCountMin = 2;
            public const int EarthquakeBrickCountMax = 6;

            /// <summary>
            /// Used by GetRandomBonus to raise the coin chance when VillagerLuck is learned.
            /// </summary>
            public const double LuckChanceForCoinsMultiplier = 1.15;
            public const double PillagerPercent = 1.05;
            public const double FuryPercent = 1.05;

            public const int ShockShieldSurvivalChance = 60;
            public const int ShockShieldBonusChance = 10;
            public const int ShockShieldBonusPoints = 100000;

            public const double AttractionForceSize = 1.0;
            public const int LevitationBounceBackChance = 10;

            public const int EnemiesReducedLifeTimes = 2;

            public readonly static TimeSpan GlobeLightningTime = TimeSpan.FromSeconds(7);

            public static readonly TimeSpan VillagerWallTime = TimeSpan.FromSeconds(8);
            /// <summary>
            /// Returned by Defaults.BallMinSpeed and Defaults.BallMaxSpeed on the ShockLord path.
            /// </summary>
            public const double ShockLordBallMinSpeed = 0.2;
            public const double ShockLordBallMaxSpeed = 1.4;

            public const int WindmasterSlowDownChance = 15;
            public const int StormChaserChanceMultiplier = 2;

            /// <summary>
            /// Only Druid players roll at all. The 15% chance doubles to 30% with DruidStormChaser.
            /// Each call makes a fresh roll.
            /// </summary>
            public static bool ShouldSlowDownBallThisHit()
            {
                if (Globals.Game.ChosenPath != GamePath.Druid)
                    return false;

                int pct = WindmasterSlowDownChance;
                if (Globals.Game.HasLearned(Skills.DruidStormChaser))
                {
                    pct *= StormChaserChanceMultiplier;
                }
                return HasChance(pct);
            }

            /// <summary>
            /// Next(100) gives 0–99, so 0 never succeeds, 100 or more always succeeds, and 30
            /// succeeds on 30 of the 100 values.
            /// </summary>
            public static bool HasChance(int percentChance)
            {
                return Defaults.RandomGenerator.Next(100) < percentChance;
            }
        }
    }
}
