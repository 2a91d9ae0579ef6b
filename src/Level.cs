/*
 * One level as parsed by Defaults.LoadLevelsFromXml: its name, its bricks, the 1024x768 design
 * size and a bonus count.
 */
using System.Collections.Generic;
using System.Windows;

namespace Shock
{
    class Level
    {
        public string Name = string.Empty;
        public List<Brick> Bricks;
        private Size DefaultResolution = new Size(Defaults.XMax, Defaults.YMax);
        public int TotalBonuses = 0;

        public Level(string name)
        {
            Bricks = new List<Brick>(20);
            Name = name;
        }
    }
}
