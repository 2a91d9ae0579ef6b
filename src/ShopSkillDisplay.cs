using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using Shock.RPG;

namespace Shock
{
	/// <summary>
	///     This if the display for each individual skill in the skill shop.
	/// </summary>
	public partial class ShopSkillDisplay : UserControl
	{
		/// <summary>
		///     A delegate to cause the shop dialog to display an information dialog from the "Cast of Characters" item.
		/// </summary>
		/// <param name="sender">The display whose information is shown.</param>
		public delegate void ShowInfoHandler(ShopSkillDisplay sender);

		/// <summary>
		///     Event for displaying an information dialog in the shop from the "Cast of Characters".
		/// </summary>
		public event ShowInfoHandler ShowInfo;

		/// <summary>
		///     Identifies the title dependency property.
		/// </summary>
		public static readonly DependencyProperty TitleProperty = DependencyProperty.Register("Title", typeof(string), 
			                                                         typeof(ShopSkillDisplay), new PropertyMetadata(TitleChanged));
		/// <summary>
		///     Cached reference to the image URI dependency property.
		/// </summary>
		public static readonly DependencyProperty ImageProperty = DependencyProperty.Register("Image", typeof(string), 
			                                                          typeof(ShopSkillDisplay), new PropertyMetadata(OnImagePropertyChanged));

		/// <summary>
		///     The type of skill this is, negative being red, neutral being grey, positive being green.
		/// </summary>
		private readonly Brush _brushPositive = new SolidColorBrush(Color.FromArgb(255, 0x90, 0xee, 0x90));
		private readonly Brush _brushNegative = new SolidColorBrush(Color.FromArgb(255, 0xfa, 0x80, 0x72));
		private readonly Brush _brushNeutral = new SolidColorBrush(Color.FromArgb(255, 0xd3, 0xd3, 0xd3));
		/// <summary>
		/// This default colours nothing until the SkillType setter runs.
		/// </summary>
		private SkillType _skillType = SkillType.Positive;

		/// <summary>
		///     The color of certain elements, which change to reflect the player's current path.
		/// </summary>
		private readonly SolidColorBrush _brushShockLordTitle = BrushFromColorString("#ADDFFF");
		private readonly SolidColorBrush _brushShockLordSeparator = BrushFromColorString("#0000A0");

		private readonly SolidColorBrush _brushVillagerTitle = BrushFromColorString("#ECD872");
		private readonly SolidColorBrush _brushVillagerSeparator = BrushFromColorString("#AF7817");

		private readonly SolidColorBrush _brushDruidTitle = BrushFromColorString("#00FF00");
		private readonly SolidColorBrush _brushDruidSeparator = BrushFromColorString("#254117");

		private readonly SolidColorBrush _brushMoonGoddessTitle = BrushFromColorString("#F77471");
		private readonly SolidColorBrush _brushMoonGoddessSeparator = BrushFromColorString("#C11B17");

		/// <summary>
		/// There is no '#' here; BrushFromColorString accepts both forms.
		/// </summary>
		private readonly SolidColorBrush _brushNeutralTitle = BrushFromColorString("EEEEEE");
		private readonly SolidColorBrush _brushNeutralSeparator = BrushFromColorString("000000");

		/// <summary>
		///     The path that this particular skill belongs to.
		/// </summary>
		private GamePath _path = GamePath.ShockLord;

		/// <summary>
		///     The amount, in coins, this skill is worth.
		/// </summary>
		private int _cost = 10;

		/// <summary>
		///     This class handles the display in the shop for a purchasable skill.
		/// </summary>
		public ShopSkillDisplay()
		{
			InitializeComponent();
		}

		/// <summary>
		///     The skill type associated with this display. This is used for color.
		/// </summary>
		public SkillType SkillType
		{
			get { return _skillType; }

			// The Path setter writes the same Foreground, so whichever of SkillType or Path is set
			// last decides the title colour.
			set
			{
				// Set the new skill type.
				_skillType = value;

				// Update the title of the skill with the correct color.
				switch (_skillType)
				{
					case SkillType.Positive:
						textSkill.Foreground = _brushPositive;
						break;
					case SkillType.Negative:
						textSkill.Foreground = _brushNegative;
						break;
					case SkillType.Neutral:
						textSkill.Foreground = _brushNeutral;
						break;
				}
			}
		}

		/// <summary>
		///     This should not be called from outside, as it relies on code that shouldn't be exposed here.
		/// </summary>
		private static void TitleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Update the title bar of this display when the "Title" property changes.
			var sender = d as ShopSkillDisplay;
			if (sender == null)
			{
				return;
			}

			sender.textSkill.Text = e.NewValue.ToString();
		}

		/// <summary>
		///     The title of the skill, exposed as a dependency property.
		/// </summary>
		public string Title
		{
			get { return textSkill.Text; }

			// The setter writes the text block directly, then TitleChanged writes it again through
			// SetValue. The getter reads the text block, not the dependency property.
			set
			{
				// Set the title.
				textSkill.Text = value;

				// Do the dependency property thing.
				SetValue(TitleProperty, value);
			}
		}

		/// <summary>
		///     Stores the skill image, identified by the URL. This is a dependency property.
		/// </summary>
		public string Image
		{
			get { return (string) GetValue(ImageProperty); }
			set { SetValue(ImageProperty, value); }
		}

		/// <summary>
		///     Update the image when the image URI changes.
		/// </summary>
		private static void OnImagePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// The hard cast holds because the property is registered only on ShopSkillDisplay.
			var sender = (ShopSkillDisplay) d;
			// RelativeOrAbsolute lets Image be either a relative path or a full URI.
			sender.imgSkill.Source = new BitmapImage(new Uri(e.NewValue.ToString(), UriKind.RelativeOrAbsolute));
		}

		/// <summary>
		/// Takes six or eight hex digits, with or without '#'; every '#' is removed, not only a
		/// leading one. With eight digits alpha is read first: "#80FF0000" gives alpha 128, red
		/// 255, green 0, blue 0. With any other length the first six digits are red, green and
		/// blue, and alpha stays 255. Fewer than six digits throws from Substring, and a non-hex
		/// digit throws FormatException.
		/// </summary>
		public static SolidColorBrush BrushFromColorString(string color)
		{
			// Remove the hash if it is there.
			color = color.Replace("#", "");

			// Default the alpha to 255 and set the start index to 0.
			byte alpha = 255;
			var start = 0;

			// Check for the alpha.
			if (color.Length == 8)
			{
				alpha = Convert.ToByte(color.Substring(start, 2), 16);
				start += 2;
			}

			// Get the red, green and blue values.
			var red = Convert.ToByte(color.Substring(start, 2), 16);
			start += 2;
			var green = Convert.ToByte(color.Substring(start, 2), 16);
			start += 2;
			var blue = Convert.ToByte(color.Substring(start, 2), 16);

			// Return the brush.
			return new SolidColorBrush(Color.FromArgb(alpha, red, green, blue));
		}

		/// <summary>
		///     Which skill this shop object relates to.
		/// </summary>
		public Skills Skill { get; set; }

		/// <summary>
		///     The path this skill relates to.
		/// </summary>
		public GamePath Path
		{
			get { return _path; }

			// Besides the title colour, this also sets the separator fill, which SkillType never
			// touches.
			set
			{
				// Set the new path.
				_path = value;

				// Update the color depending on the new path.
				switch (_path)
				{
					case GamePath.ShockLord:
						textSkill.Foreground = _brushShockLordTitle;
						separator.Fill = _brushShockLordSeparator;
						break;
					case GamePath.Villager:
						textSkill.Foreground = _brushVillagerTitle;
						separator.Fill = _brushVillagerSeparator;
						break;
					case GamePath.Druid:
						textSkill.Foreground = _brushDruidTitle;
						separator.Fill = _brushDruidSeparator;
						break;
					case GamePath.MoonGoddess:
						textSkill.Foreground = _brushMoonGoddessTitle;
						separator.Fill = _brushMoonGoddessSeparator;
						break;
					case GamePath.Neutral:
						textSkill.Foreground = _brushNeutralTitle;
						separator.Fill = _brushNeutralSeparator;
						break;
				}
			}
		}

		/// <summary>
		///     The cost in coins required to purchase this skill.
		/// </summary>
		public int Cost
		{
			get { return _cost; }

			// The shown price is RealCost for the path chosen at this moment. A later change of
			// path shows only after UpdateView runs.
			set
			{
				// Set the cost.
				_cost = value;

				// Update the view.
				UpdateCostView();
			}
		}

		/// <summary>
		///     The real cost in coins of this skill.
		/// </summary>
		public int RealCost
		{
			get
			{
				// Get the real cost in coins of this skill, which may be the same as "Cost"
				// (if the query is invoked out of a proper context).
				if (Globals.Game == null)
				{
					// With no game there is no chosen path, so the base price is used unchanged.
					return _cost;
				}

				// Skills cost twice as much on the villager path.
				if (Globals.Game.ChosenPath == GamePath.Villager)
				{
					// Villager pays double, so Cost 15 is shown and charged as 30. Cost itself
					// always keeps the base price.
					return _cost*2;
				}

				return _cost;
			}
		}

		/// <summary>
		///     What happens when you click on this skill.
		/// </summary>
		public string ActionText
		{
			get { return textAction.Text; }

			set { textAction.Text = value; }
		}

		/// <summary>
		///     The description of this skill.
		/// </summary>
		public string Description
		{
			get { return textDescription.Text; }

			set { textDescription.Text = value; }
		}

		/// <summary>
		///     Extra information associated with this skill in the shop.
		/// </summary>
		public string Info { get; set; }

		/// <summary>
		///     Updates the view of the shop with different coloration if the player has insufficient funds or who cannot learn it.
		/// </summary>
		/// <param name="game">The current game.</param>
		internal void UpdateView(Game game)
		{
			// Update the cost.
			UpdateCostView();

			// Check if this skill can be learned by the character.
			if (game.HasLearned(Skill))
			{
				// The skill has already been learned.
				State = DisplaySkillState.Learned;
				// Learned is checked before the path rule, so a learned skill from another path
				// still shows as learned.
				return;
			}

			// You can always learn these skills.
			if (Skill == Skills.Information || Skill == Skills.Background || Skill == Skills.Music ||
			    game.ChosenPath == GamePath.Neutral || Path == game.ChosenPath)
			{
				// Check if the skill can be learned with the current amount of coins.
				if (RealCost > game.Coins)
				{
					// Cannot learn the skill with the current amount of coins.
					State = DisplaySkillState.NoCoins;
				}
				else
				{
					// Can learn the skill with the current amount of coins.
					State = DisplaySkillState.CanLearn;
				}

				// Only CanLearn or NoCoins is set here. Coins equal to the real price count as
				// enough: 20 coins against Cost 10 on Villager (RealCost 20) gives CanLearn.
				return;
			}

			// The skill can't be learned with the current character.
			State = DisplaySkillState.NotApplicable;
		}

		/// <summary>
		///     Update the cost to purchase this skill.
		/// </summary>
		private void UpdateCostView()
		{
			// Get the cost.
			var cost = RealCost;

			// Check if the skill is free.
			if (cost == 0)
			{
				// A real cost of zero shows "Free" and clears the suffix. A cost of exactly 1
				// takes the singular " coin".
				textCost.Text = "Free";
				textCoins.Text = string.Empty;
			}
			else
			{
				// Check for "coin" versus "coins".
				textCoins.Text = cost == 1 ? " coin" : " coins";

				// Set the amount in coins.
				textCost.Text = cost.ToString();
			}
		}

		/// <summary>
		///     Attempts to learn a new skill within the shop.
		/// </summary>
		private void btnLearn_Click(object sender, RoutedEventArgs e)
		{
			// Subtract the amount of coins, accounting for any path-penalty, from the overall total.
			Globals.Game.Coins -= RealCost;

			// Check if this is a skill that can be learned or an Easter egg.
			if (Skill == Skills.Background)
			{
				// Set the new background.
				Globals.ImageBackground.Source = Globals.GetBackgroundImageUrl(Info);
			}
			else if (Skill == Skills.Information)
			{
				// Hand off to the shop dialog to show the information since this is different.
				if (ShowInfo != null)
				{
					// The coins were already deducted above, as they are for every branch.
					ShowInfo(this);
				}
			}
			else if (Skill == Skills.Music)
			{
				// Jump around to different musical tracks.
				if (Info == "next")
				{
					// Any Info other than "next", including null, steps back a track.
					Sounds.PlayNextTrack();
				}
				else
				{
					Sounds.PlayPreviousTrack();
				}
			}
			else
			{
				// Actually attempt to learn the skill through the game backend.
				Globals.Game.LearnSkill(Skill);
			}

			// Update the shop to reflect current settings. Purchasing Easter Egg skills causes changes in the shop.
			Globals.SkillShopControl.UpdateView(Globals.Game);
		}

		/// <summary>
		///     Update the current display to incorporate extra information about the skill.
		/// </summary>
		private DisplaySkillState State
		{
			// Collapsing all four first leaves at most one element visible. A value outside the
			// four cases leaves none visible. Until this runs, the markup shows elementLearn.
			set
			{
				// Reset all the visibilities.
				elementLearn.Visibility = Visibility.Collapsed;
				elementLearned.Visibility = Visibility.Collapsed;
				elementNoCoins.Visibility = Visibility.Collapsed;
				elementNotApplicable.Visibility = Visibility.Collapsed;

				// Set the visibility of the control based on the skill state.
				switch (value)
				{
					case DisplaySkillState.CanLearn:
						elementLearn.Visibility = Visibility.Visible;
						break;
					case DisplaySkillState.Learned:
						elementLearned.Visibility = Visibility.Visible;
						break;
					case DisplaySkillState.NoCoins:
						elementNoCoins.Visibility = Visibility.Visible;
						break;
					case DisplaySkillState.NotApplicable:
						elementNotApplicable.Visibility = Visibility.Visible;
						break;
				}
			}
		}
	}
}
