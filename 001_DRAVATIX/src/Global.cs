/*
 * Holds app-wide state and look: one shared clTarifDb instance, the chosen start and destination
 * stop names, three colors, and Xamarin.Forms Style objects for labels, boxes, entries, grids and
 * buttons. Every style is built once, when the class is first touched. Several styles take a
 * Thickness from a helper that sets one edge by Device.RuntimePlatform; platforms other than iOS
 * and Android keep the helper's initial value. Because each style is a single shared instance,
 * changing a setter here changes every element that uses that style.
 */
using Xamarin.Forms;
using Xamarin.CustomControls;
using DRAVATIX.Data;


namespace DRAVATIX
{
	public static class Global
	{
		/// <summary>
		/// Created during static initialization. If the constructor fails, conn stays null and the
		/// reason is kept in DB.lastError instead of being thrown.
		/// </summary>
		public static clTarifDb DB = new clTarifDb();				// Die Datenbank

		/// <summary>
		/// Empty means no stop is chosen yet; clTarifDb.getWabenNr returns an empty string for a
		/// name with no matching row.
		/// </summary>
		public static string startHaltestelle = string.Empty;		// Die ausgewählte Startstation des Benutzers
		public static string zielHaltestelle = string.Empty;        // Die ausgewählte Zielstation des Benutzers

		/// <summary>
		/// Static initializers run in textual order, so these colors must stay above the styles
		/// that read them; moved below, those setters would capture the default Color value.
		/// MainPage also uses the first two as navigation bar background and text colors.
		/// </summary>
		public static readonly Color BoxHeaderHintergrund = Color.FromRgb(37, 147, 222);	// widget color
		public static readonly Color KontrastFarbe = Color.FromRgb(251, 238, 21);			// contrast color
		public static readonly Color GrauTon = Color.FromRgb(234, 234, 234);				// light Gray

		// ********* Definition der Styles **********
		// ======================================================================
		// Abstand label style
		public static Style AbstandStyle = new Style(typeof(Label))
		{
			Setters = {
			new Setter {Property = Label.HeightRequestProperty, Value = 20}
			}
		};

		// ======================================================================
		// header box label style
		public static Style HeaderBoxLabelStyle = new Style(typeof(Label))
		{
			Setters = {
				new Setter {Property = Label.TextColorProperty, Value = Color.White},
				new Setter {Property = Label.FontSizeProperty, Value = 30}
			}
		};

		// ======================================================================
		// Definition header box style
		public static Style HeaderBoxStyle = new Style(typeof(ContentView))
		{
			Setters = {
				new Setter {Property = Layout.PaddingProperty, Value = getHeaderBoxPadding()},
				new Setter {Property = ContentView.BackgroundColorProperty, Value = BoxHeaderHintergrund},
			}
		};
		// ======================================================================
		// Definition Eingabebox style
		public static Style AutoCompleteStyle = new Style(typeof(AutoCompleteView))
		{
			Setters = {
				new Setter {Property = Layout.PaddingProperty, Value = getAutoCompletePadding()},
				new Setter {Property = AutoCompleteView.BackgroundColorProperty, Value = GrauTon},
				new Setter {Property = AutoCompleteView.MarginProperty, Value = getAutoCompleteMargin()},
				new Setter {Property = AutoCompleteView.SeparatorColorProperty, Value = GrauTon}
			}
		};
		// ======================================================================
		// Definition Eingabebox style
		public static Style EntryStyle = new Style(typeof(Entry))
		{
			Setters = {
				new Setter {Property = Entry.BackgroundColorProperty, Value = Color.White}
			}
		};

		// ======================================================================
		// Definition Button style
		public static Style ButtonStyle = new Style(typeof(Button))
		{
			Setters =
			{
				new Setter{ Property = Button.MarginProperty, Value = getButtonMargin()},
				new Setter{ Property = Button.BackgroundColorProperty, Value = BoxHeaderHintergrund},
				new Setter{ Property = Button.BorderWidthProperty, Value = 2},
				new Setter{ Property = Button.BorderRadiusProperty, Value = 10},
				new Setter{ Property = Button.FontSizeProperty, Value = 24},
				new Setter{ Property = Button.FontAttributesProperty, Value = FontAttributes.Bold},
				new Setter{ Property = Button.TextColorProperty, Value = KontrastFarbe},
				new Setter{ Property = Button.BorderColorProperty, Value = GrauTon},
				new Setter{ Property = Button.HorizontalOptionsProperty, Value = LayoutOptions.Center},
				new Setter{ Property = Button.VerticalOptionsProperty, Value = LayoutOptions.CenterAndExpand},
				new Setter{ Property = Button.IsEnabledProperty, Value = true}
			}
		};
		// ======================================================================
		// Definition Ergebnisbox titel label style
		public static Style ErgebnisBoxTitelLabelStyle = new Style(typeof(Label))
		{
			Setters =
			{
				new Setter { Property = Label.TextColorProperty, Value = Color.White},
				new Setter { Property = Label.FontSizeProperty, Value = 20}
			}
		};

		// ======================================================================
		//Definition Ergebnisbox titel style
		public static Style ErgebnisBoxTitelStyle = new Style(typeof(ContentView))
		{
			Setters =
			{
				new Setter {Property = Layout.PaddingProperty, Value = getHeaderBoxPadding()},
				new Setter {Property = VisualElement.BackgroundColorProperty, Value = BoxHeaderHintergrund},
			}
		};

		// ======================================================================
		// Definition Ergebnisbox info label style
		public static Style ErgebnisBoxInfoLabelStyle = new Style(typeof(Label))
		{
			Setters =
			{
				new Setter { Property = Label.TextColorProperty, Value = Color.Black},
				new Setter { Property = Label.FontSizeProperty, Value = 18}
			}
		};

		// ======================================================================
		// Definition Ergebnisbox info style
		public static Style ErgebnisBoxInfoStyle = new Style(typeof(ContentView))
		{
			Setters =
			{
				new Setter {Property = Layout.PaddingProperty, Value = getErgebnisBoxInfoPadding()},
				new Setter {Property = View.MarginProperty, Value = getErgebnisBoxInfoMargin()},
				new Setter {Property = VisualElement.BackgroundColorProperty, Value = GrauTon},
			}
		};

		// ======================================================================
		// Definition Ergebnisbox Grid style
		public static Style ErgebnisBoxGridStyle = new Style(typeof(Grid))
		{
			Setters =
			{
				new Setter {Property = Layout.PaddingProperty, Value = new Thickness(5,10)},
				new Setter {Property = View.MarginProperty, Value = getErgebnisBoxInfoMargin()},
				new Setter {Property = VisualElement.BackgroundColorProperty, Value = GrauTon},
			}
		};

		// ======================================================================
		// Definition TarifBox info style
		public static Style TarifBoxInfoStyle = new Style(typeof(ContentView))
		{
			Setters =
			{
				new Setter {Property = View.MarginProperty, Value = getTarifBoxInfoMargin()},
				new Setter {Property = VisualElement.BackgroundColorProperty, Value = GrauTon},
			}
		};

		// ======================================================================
		// Definition TarifBox text label style
		public static Style TarifLabelStyle = new Style(typeof(Label))
		{
			Setters =
			{
				new Setter { Property = Label.FontSizeProperty, Value = 18},
				new Setter { Property = Label.TextColorProperty, Value = Color.Black},
				new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.Start}
			}
		};

		// ======================================================================
		// Definition TarifBox preis label style
		public static Style PreisLabelStyle = new Style(typeof(Label))
		{
			Setters =
			{
				new Setter { Property = Label.FontSizeProperty, Value = 18},
				new Setter { Property = Label.TextColorProperty, Value = Color.Black},
				new Setter { Property = Label.HorizontalTextAlignmentProperty, Value = TextAlignment.End}
			}
		};


		// ===========================================================================

		static Thickness getHeaderBoxPadding()
		{
			// Top padding is 5 on iOS and Android and 0 elsewhere, giving Thickness(10,5,10,5) on
			// both phones; HeaderBoxStyle and ErgebnisBoxTitelStyle share this result.
			double abstand = 0;
			switch (Device.RuntimePlatform)
			{
				// Cases compare against the Device.iOS and Device.Android string constants; any
				// other RuntimePlatform value matches no case.
				case Device.iOS:
					abstand = 5;
					break;
				case Device.Android:
					abstand = 5;
					break;
			}

			//    links, oben,  rechts, unten
			return new Thickness(10,    abstand,    10,     5);
		}

		/// <summary>
		/// Called once from the AutoCompleteStyle initializer, so the platform is read at static
		/// initialization and the result is frozen into the setter.
		/// </summary>
		static Thickness getAutoCompletePadding()
		{
			// Gives AutoCompleteStyle a Thickness(5,5,5,5) padding on iOS and Android and a top of
			// 0 on other platforms.
			double abstand = 0;
			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					abstand = 5;
					break;
				case Device.Android:
					abstand = 5;
					break;
			}

			//    links, oben,  rechts, unten
			return new Thickness(5, abstand, 5, 5);
		}

		static Thickness getAutoCompleteMargin()
		{
			// A negative top margin of -6 pulls the AutoCompleteView 6 units up into the element
			// above it; other platforms get no overlap.
			double abstand = 0;
			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					abstand = -6;
					break;
				case Device.Android:
					abstand = -6;
					break;
			}

			//    links, oben,  rechts, unten
			return new Thickness(0, abstand, 0, 0);
		}

		static Thickness getButtonMargin()
		{
			// This is the only helper whose iOS and Android values differ: Thickness(10,10,10,5)
			// on iOS, (10,0,10,5) on Android and elsewhere, used as ButtonStyle's margin.
			double abstand = 0;
			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					abstand = 10;
					break;
				case Device.Android:
					abstand = 0;
					break;
			}

			//    links, oben,  rechts, unten
			return new Thickness(10, abstand, 10, 5);
		}

		static Thickness getErgebnisBoxInfoPadding()
		{
			// Gives ErgebnisBoxInfoStyle an even Thickness(10) on iOS and Android; other platforms
			// lose the top padding.
			double abstand = 0;
			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					abstand = 10;
					break;
				case Device.Android:
					abstand = 10;
					break;
			}

			//    links, oben,  rechts, unten
			return new Thickness(10, abstand, 10, 10);
		}

		static Thickness getTarifBoxInfoPadding()
		{
			// Both branches assign 0, the same as the initial value, so the result is a zero
			// Thickness on every platform.
			double abstand = 0;
			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					abstand = 0;
					break;
				case Device.Android:
					abstand = 0;
					break;
			}

			//    links, oben,  rechts, unten
			return new Thickness(0, abstand, 0, 0);
		}

		static Thickness getTarifBoxInfoMargin()
		{
			// Unlike the other helpers, the initial value already matches both branches, so every
			// platform, not just iOS and Android, gets a top margin of -5 for TarifBoxInfoStyle.
			double abstand = -5;
			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					abstand = -5;
					break;
				case Device.Android:
					abstand = -5;
					break;
			}

			//    links, oben,  rechts, unten
			return new Thickness(0, abstand, 0, 0);
		}

		static Thickness getErgebnisBoxInfoMargin()
		{
			// Shared by ErgebnisBoxInfoStyle and ErgebnisBoxGridStyle: a top margin of -5 on iOS
			// and Android pulls each box 5 units up against the element above; other platforms get
			// 0.
			double abstand = 0;
			switch (Device.RuntimePlatform)
			{
				case Device.iOS:
					abstand = -5;
					break;
				case Device.Android:
					abstand = -5;
					break;
			}

			//    links, oben,  rechts, unten
			return new Thickness(0, abstand, 0, 0);
		}

	}
}
