namespace Shock
{
  /// <summary>
  /// Turtle to God have the values 0 to 4, from low rating to high. Shy is 5 and is not one of the
  /// rating ranges.
  /// </summary>
  enum ReflexesRating
  {
    /// <summary>
    /// Ratings less than 10
    /// </summary>
    Turtle,

    /// <summary>
    /// Ratings between 10 and 19.
    /// </summary>
    Human,

    /// <summary>
    /// Ratings between 20 and 79.
    /// </summary>
    Cat,

    /// <summary>
    /// Ratings between 80 and 199.
    /// </summary>
    Snake,

    /// <summary>
    /// Ratings greater than 199.
    /// </summary>
    God,

    /// <summary>
    /// Special case when we couldn't calculate a rating because of lack of data.
    /// </summary>
    Shy
  }
}
