using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Resources;

namespace Shock
{
  /// <summary>
  /// The list of all available bonuses.
  /// </summary>
  enum BonusContents
  {
    /// <summary>
    /// Add three more balls to the current count.
    /// </summary>
    Balls3,
    /// <summary>
    /// Add seven more balls to the current count.
    /// </summary>
    Balls7,
    /// <summary>
    /// Offer a magnet to attract another ball with the awesome paddle.
    /// </summary>
    Magnet,
    /// <summary>
    /// Provide two devastating machine guns, each of one ready to resign your paddle in the air.
    /// </summary>
    Weapon,
    /// <summary>
    /// Amazingly increase the speed of the paddle, but can you reach it anyway.
    /// </summary>
    SpeedUp,
    /// <summary>
    /// Surreptitiously slow the speed of the paddle, poor player.
    /// </summary>
    SlowDown,
    /// <summary>
    /// Gives heart to balls as they double their size.
    /// </summary>
    EnlargeBalls,
    /// <summary>
    /// Pity, all balls reduces their size, just make them smaller as nice and useless as a butterfly.
    /// </summary>
    ReduceBalls,
    /// <summary>
    /// Like the absolute force, strong like a plana, terrifying like one of Erzh Un, balls unleash the power of electricity.
    /// </summary>
    PlasmaBalls,
    /// <summary>
    /// Level down to the ridicule normal state, dégénéralisant the ball plasma.
    /// </summary>
    NormalBalls,
    /// <summary>
    /// Your home is in everyone's heart, so much so that everyone graciously give you a bonus life.
    /// </summary>
    ExtraLife,
    /// <summary>
    /// Force of the light, power of the fire, boost of the earth, expand your paddle to stop all those monsters.
    /// </summary>
    ExpandPaddle,
    /// <summary>
    /// Your paddle will fight once again in the damned and cruel arena.
    /// </summary>
    ReducePaddle,
    /// <summary>
    /// This is not a bonus, just the normal state of the paddle.
    /// </summary>
    NormalPaddle,
    /// <summary>
    /// Throw a bomb over your opponents, and enjoy kill cat brick after cat brick.
    /// </summary>
    Bomb,
    /// <summary>
    /// Earn different amount of coins that you can use in the following games.
    /// </summary>
    Coin,
    /// <summary>
    /// An unphysical wall wait for you balls, and will bring them back one more time.
    /// </summary>
    Wall,
    /// <summary>
    /// Earth will shake, shake and shake again! Deadly for any brick in the arena.
    /// </summary>
    Earthquake,
    /// <summary>
    /// The essence of life is your life shield for several rounds.
    /// </summary>
    EssenceShield,
    /// <summary>
    /// Just as this page is on fire, the balls are the the best arm you have to defeat the lords of the game.
    /// </summary>
    FireBalls,
    /// <summary>
    /// The brick are buffeted by lightning, but remains strong standing after being destroyed, ready to explode again.
    /// </summary>
    GlobeLightning,
    /// <summary>
    /// Good luck is waiting for a bonus in every brand brick, until you find it.
    /// </summary>
    Luck,
    /// <summary>
    /// Improve your farm by increasing the number of edible bricks in the bricks.
    /// </summary>
    Pigmaster,
    /// <summary>
    /// Balls have been wet, and now they survive any attack. Except from the one coming from the wall.
    /// </summary>
    Waterworld,
    /// <summary>
    /// The balls get frozen headquarter the most wonderful brick, ice brick, and can no longer mistake.
    /// </summary>
    Snowball,
    /// <summary>
    /// You never know what is inside this one, sometimes it's bad, sometimes it's good for you.
    /// </summary>
    GiftBox,
    /// <summary>
    /// Incarnation of the old man's magic, freeze all bricks in the vicinity, but also the rest of the world for a short time.
    /// </summary>
    ShatteringStorm,
    /// <summary>
    /// Beautiful needles explode from the top of the arena, bringing in their trail the strong branch of the glory of the arena.
    /// </summary>
    FrozenPlain,
    /// <summary>
    /// No member has a set number, so each takes the next value in order. Putting a
    /// new bonus here changes the number of ShoutOfTheNorth, Random, None and Last. Last always
    /// sits one above None, and nothing comes after it.
    /// </summary>
    ShoutOfTheNorth,
    /// <summary>
    /// A coin, a coin, a coin... and machine gun.
    /// </summary>
    Random,
    /// <summary>
    /// This value is only use to express the absence of a value, don't use in in your bricks.
    /// </summary>
    None,
    /// <summary>
    /// This is not even a value, just a caveat to avoid iterating on the empty state <see cref="BonusContents.None"/>.
    /// </summary>
    Last,
  }
}
