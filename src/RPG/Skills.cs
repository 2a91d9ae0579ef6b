/*
 * Declares SkillType, a three-way category, and Skills, whose members are distinct powers of two,
 * so several can be combined with bitwise OR into one value.
 */
namespace Shock.RPG
{
  public enum SkillType
  {
    Positive,
    Negative,
    Neutral
  }

  public enum Skills
  {
    /// <summary>
    /// Bits 0 to 20 are used; for example, ShockLordFury | ShockLordShield gives 1 + 4 = 5.
    /// </summary>
    ShockLordFury = 1 << 0,
    ShockLordLightning = 1 << 1,
    ShockLordShield = 1 << 2,
    VillagerBuilding = 1 << 3,
    VillagerPigmaster = 1 << 4,
    VillagerLuck = 1 << 5,
    DruidStormChaser = 1 << 6,
    DruidEarthquake = 1 << 7,
    DruidFireplay = 1 << 8,
    DruidWaterPlane = 1 << 9,
    GoddessEssenceShield = 1 << 10,
    GoddessAttractionForce = 1 << 11,
    GoddessEternity = 1 << 12,
    Information = 1 << 13,
    Background = 1 << 14,
    OldManFrozenPlain = 1 << 15,
    OldManShatteringStorm = 1 << 16,
    OldManShoutOfTheNorth = 1 << 17,
    OldManSnowball = 1 << 18,
    OldManGiftBox = 1 << 19,
    Music = 1 << 20,
  }

}
