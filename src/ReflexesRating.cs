namespace Shock
{
  /// <summary>
  /// Turtle to God have the values 0 to 4, from low rating to high. Shy is 5 and is not one of the
  /// rating ranges.
  /// </summary>
  enum ReflexesRating
  {
    /// <summary>
    /// Ratings less than 20.
    /// </summary>
    Turtle,

    /// <summary>
    /// Ratings between 20 and 39.
    /// </summary>
    Human,

    /// <summary>
    /// Ratings between 40 and 69.
    /// </summary>
    Cat,

    /// <summary>
    /// Ratings between 70 and 89.
    /// </summary>
    Snake,

    /// <summary>
    /// Ratings of 90 and more.
    /// </summary>
    God,

    /// <summary>
    /// Special case when we couldn't calculate a rating because of lack of data.
    /// </summary>
    Shy
  }
}
