namespace Shock
{
    /// <summary>
    /// A title and its explanation, as the Explanation panel shows them. The presets describe the
    /// ranks of Defaults.RankFromScore and the reflexes bands of Defaults.ReflexesFromRating.
    /// </summary>
    public class GameItemInfo
    {
        /// <summary>The ranks, by score.</summary>
        public static readonly GameItemInfo RankRookie = new GameItemInfo("Rookie", "Rank for a score below 12000.");
        public static readonly GameItemInfo RankAdvanced = new GameItemInfo("Advanced", "Rank for a score from 12000 to 23999.");
        public static readonly GameItemInfo RankExpert = new GameItemInfo("Expert", "Rank for a score from 24000 to 39999.");
        public static readonly GameItemInfo RankMaster = new GameItemInfo("Master", "Rank for a score from 40000 to 99999.");
        public static readonly GameItemInfo RankGrandmaster = new GameItemInfo("Grandmaster", "Rank for a score from 100000 to 299999.");
        public static readonly GameItemInfo RankGameGod = new GameItemInfo("Game God", "Rank for a score of 300000 or more.");

        /// <summary>The reflexes ratings, by percentage.</summary>
        public static readonly GameItemInfo ReflexesTurtle = new GameItemInfo("Turtle", "Reflexes rated from 0% to 19%.");
        public static readonly GameItemInfo ReflexesHuman = new GameItemInfo("Human", "Reflexes rated from 20% to 39%.");
        public static readonly GameItemInfo ReflexesCat = new GameItemInfo("Cat", "Reflexes rated from 40% to 69%.");
        public static readonly GameItemInfo ReflexesSnake = new GameItemInfo("Snake", "Reflexes rated from 70% to 89%.");
        public static readonly GameItemInfo ReflexesGod = new GameItemInfo("God", "Reflexes rated from 90% to 100%.");
        public static readonly GameItemInfo ReflexesShy = new GameItemInfo("Shy", "Reflexes not rated yet: too little play to measure them.");

        /// <summary>
        /// Creates an item with the given title and explanation.
        /// </summary>
        public GameItemInfo(string title, string info)
        {
            Title = title;
            Info = info;
        }

        /// <summary>
        /// The heading of the explanation.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// The text of the explanation.
        /// </summary>
        public string Info { get; private set; }
    }
}
