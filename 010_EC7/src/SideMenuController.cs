/*
 * Builds the application's side menu once, in the constructor, and then lets the view model and
 * callers move its selection. The constructor fills four groups in turn: foundation types,
 * calculation inputs, result previews and results. Each item gets a localized label, an image
 * style looked up in the supplied resource dictionary, and a page to show. Items in the first
 * three groups also get a left-click binding to a command on the view model's side control. The
 * side menu, the geometry item and the first foundation item are kept in fields so that the
 * geometry-view event handler and ShowMainMenu can select them later.
 */
namespace EC7
{
    using EC7;
    using BraveRex.Dialogs;
    using BraveRex.SideMenu;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public class SideMenuController
    {
        /// <summary>
        /// Each style key is a static readonly string, computed once when the class is initialized
        /// by the same lookup call with its own numeric argument. The keys are used only to index
        /// the resource dictionary passed to the constructor. If an entry there does not match, the
        /// item's ImageStyle ends up null, because "as Style" yields null for anything that is not
        /// a Style.
        /// </summary>
        private static readonly string IssueStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40864);
        private static readonly string CalculationNoteStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40888);
        private static readonly string PersonalizationStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40908);
        private static readonly string GeometryStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40950);
        private static readonly string PilesStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(40978);
        private static readonly string SoilParametersStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41022);
        private static readonly string LoadsStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41042);
        private static readonly string ReinforcementParametersStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41094);
        private static readonly string UltimateLimitStateStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41130);
        private static readonly string ServiceabilityLimitStateStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41148);
        private static readonly string ReinforcementStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41166);
        private static readonly string PadOneColumnStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41192);
        private static readonly string SteppedPadOneColumnStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41216);
        private static readonly string TrapezoidalPadOneColumnStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41242);
        private static readonly string PadTwoColumnsStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41272);
        private static readonly string SteppedPadTwoColumnsStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41296);
        private static readonly string TrapezoidalPadTwoColumnsStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41322);
        private static readonly string CircularPadStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41352);
        private static readonly string StripFoundationStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41384);
        private static readonly string SteppedStripFoundationStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41406);
        private static readonly string TrapezoidalStripFoundationStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41436);
        private static readonly string PileCapsStyleKey = OCJMNCOPBLKPCMPFDOHJFJFPLCDKOMNBKDGK.BEEIBCCMONLOHDHGOJDAKHLPFIJHGBBNCIOG.FFOHOPFCEFIGBDCBAJLKKNMGIHLKBOFMLEFI(41470);

        /// <summary>
        /// Source of the side control commands bound to the items, and of the ChangedToGeometryView
        /// event that drives selection.
        /// </summary>
        private EC7.ViewModels.MainViewModel mainViewModel;
        /// <summary>
        /// The root window's side menu, captured so that the handler and ShowMainMenu can set
        /// SelectedItem after construction.
        /// </summary>
        private SideMenuControl sideMenu;
        /// <summary>
        /// Set when the calculation group is built; read only by OnChangedToGeometryView.
        /// </summary>
        private SideMenuItem geometryItem;
        /// <summary>
        /// Set to the first foundation-type item; read only by ShowMainMenu.
        /// </summary>
        private SideMenuItem mainMenuItem;

        /// <summary>
        /// All pages and the resource dictionary must be supplied up front. The one templatePage
        /// instance is added to every item of the first three groups, so those items share a single
        /// page object. Each results item holds its own page instead.
        /// </summary>
        public SideMenuController(RootWindow mainWindow, EC7.ViewModels.MainViewModel mainViewModel, ResourceDictionary resources, EC7.Views.TemplatePage templatePage, BraveRex.Reporting.CalculationNotePage calcNotePage, BraveRex.Dialogs.IssueSelector issueSelectorPage, BraveRex.Reporting.PersonalizationWindow personalizationPage)
        {
            this.mainViewModel = mainViewModel;
            // Subscribing here, before sideMenu and geometryItem are assigned, is tolerated
            // because the handler tests geometryItem first. That field stays null until the
            // geometry item is built, so an event raised in between does nothing rather than touch
            // an unset sideMenu. The subscription also makes the view model hold a reference to
            // this controller while it lasts.
            this.mainViewModel.ChangedToGeometryView += new EC7.ViewModels.MainViewModel.ChangedViewEventHandler(this.OnChangedToGeometryView);
            // The selector mode is set on the window's menu before any group is inserted into it.
            mainWindow.SideMenu.ProjectSelector = SideMenuControl.ProjectSelection.TypeMenu;
            this.sideMenu = mainWindow.SideMenu;

            // The first group lists foundation types. Its MaxWidth of 250 is set on this group
            // only; the other groups keep their default.
            SideMenuGroup group = new SideMenuGroup();
            group.Header.Label = EC7.Properties.Resources.Fundationtype;
            group.MaxWidth = 250.0;

            SideMenuItem padOneColumnItem = new SideMenuItem();
            // This is the only item marked selected while the menu is built, so it is the initial
            // selection. It is also the item ShowMainMenu returns to.
            padOneColumnItem.IsSelected = true;
            padOneColumnItem.Label = EC7.Properties.Resources.Fundationtype;
            padOneColumnItem.TypeDescription = EC7.Properties.Resources.Padfoundationforonecolumn;
            // The indexer result is cast with "as". A key that resolves to something other than a
            // Style leaves the image style null instead of throwing.
            padOneColumnItem.ImageStyle = resources[PadOneColumnStyleKey] as Style;
            padOneColumnItem.Pages.Add(templatePage);
            this.mainMenuItem = padOneColumnItem;
            // Every foundation-type item binds left click to the same Select command without a
            // command parameter. The binding itself does not tell the view model which item was
            // clicked.
            padOneColumnItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Select, new MouseGesture(MouseAction.LeftClick)));
            group.InsertMenuItem(padOneColumnItem);

            // The remaining foundation items repeat the same five steps, differing only in
            // description and style key. They are inserted into the group in the order they are
            // built here.
            SideMenuItem steppedPadOneColumnItem = new SideMenuItem();
            steppedPadOneColumnItem.Label = EC7.Properties.Resources.Fundationtype;
            steppedPadOneColumnItem.TypeDescription = EC7.Properties.Resources.Steppedpadforonecolumn;
            steppedPadOneColumnItem.ImageStyle = resources[SteppedPadOneColumnStyleKey] as Style;
            steppedPadOneColumnItem.Pages.Add(templatePage);
            steppedPadOneColumnItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Select, new MouseGesture(MouseAction.LeftClick)));
            group.InsertMenuItem(steppedPadOneColumnItem);

            SideMenuItem trapezoidalPadOneColumnItem = new SideMenuItem();
            trapezoidalPadOneColumnItem.Label = EC7.Properties.Resources.Fundationtype;
            trapezoidalPadOneColumnItem.TypeDescription = EC7.Properties.Resources.Trapezoidalpadforonecolumn;
            trapezoidalPadOneColumnItem.ImageStyle = resources[TrapezoidalPadOneColumnStyleKey] as Style;
            trapezoidalPadOneColumnItem.Pages.Add(templatePage);
            trapezoidalPadOneColumnItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Select, new MouseGesture(MouseAction.LeftClick)));
            group.InsertMenuItem(trapezoidalPadOneColumnItem);

            SideMenuItem padTwoColumnsItem = new SideMenuItem();
            padTwoColumnsItem.Label = EC7.Properties.Resources.Fundationtype;
            padTwoColumnsItem.TypeDescription = EC7.Properties.Resources.Padfortwocolumns;
            padTwoColumnsItem.ImageStyle = resources[PadTwoColumnsStyleKey] as Style;
            padTwoColumnsItem.Pages.Add(templatePage);
            padTwoColumnsItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Select, new MouseGesture(MouseAction.LeftClick)));
            group.InsertMenuItem(padTwoColumnsItem);

            SideMenuItem steppedPadTwoColumnsItem = new SideMenuItem();
            steppedPadTwoColumnsItem.Label = EC7.Properties.Resources.Fundationtype;
            steppedPadTwoColumnsItem.TypeDescription = EC7.Properties.Resources.Steppedpadfortwocolumns;
            steppedPadTwoColumnsItem.ImageStyle = resources[SteppedPadTwoColumnsStyleKey] as Style;
            steppedPadTwoColumnsItem.Pages.Add(templatePage);
            steppedPadTwoColumnsItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Select, new MouseGesture(MouseAction.LeftClick)));
            group.InsertMenuItem(steppedPadTwoColumnsItem);

            SideMenuItem trapezoidalPadTwoColumnsItem = new SideMenuItem();
            trapezoidalPadTwoColumnsItem.Label = EC7.Properties.Resources.Fundationtype;
            trapezoidalPadTwoColumnsItem.TypeDescription = EC7.Properties.Resources.Trapezoidalpadfortwocolumns;
            trapezoidalPadTwoColumnsItem.ImageStyle = resources[TrapezoidalPadTwoColumnsStyleKey] as Style;
            trapezoidalPadTwoColumnsItem.Pages.Add(templatePage);
            trapezoidalPadTwoColumnsItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Select, new MouseGesture(MouseAction.LeftClick)));
            group.InsertMenuItem(trapezoidalPadTwoColumnsItem);

            // The circular pad item is built like the pad items above, with its own description
            // and style key.
            SideMenuItem circularPadItem = new SideMenuItem();
            circularPadItem.Label = EC7.Properties.Resources.Fundationtype;
            circularPadItem.TypeDescription = EC7.Properties.Resources.Circularpadforonecolumn;
            circularPadItem.ImageStyle = resources[CircularPadStyleKey] as Style;
            circularPadItem.Pages.Add(templatePage);
            circularPadItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Select, new MouseGesture(MouseAction.LeftClick)));
            group.InsertMenuItem(circularPadItem);

            // Strip, stepped strip and trapezoidal strip items follow, still bound to the shared
            // Select command.
            SideMenuItem stripItem = new SideMenuItem();
            stripItem.Label = EC7.Properties.Resources.Fundationtype;
            stripItem.TypeDescription = EC7.Properties.Resources.Stripfoundation;
            stripItem.ImageStyle = resources[StripFoundationStyleKey] as Style;
            stripItem.Pages.Add(templatePage);
            stripItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Select, new MouseGesture(MouseAction.LeftClick)));
            group.InsertMenuItem(stripItem);

            SideMenuItem steppedStripItem = new SideMenuItem();
            steppedStripItem.Label = EC7.Properties.Resources.Fundationtype;
            steppedStripItem.TypeDescription = EC7.Properties.Resources.Steppedstripfoundation;
            steppedStripItem.ImageStyle = resources[SteppedStripFoundationStyleKey] as Style;
            steppedStripItem.Pages.Add(templatePage);
            steppedStripItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Select, new MouseGesture(MouseAction.LeftClick)));
            group.InsertMenuItem(steppedStripItem);

            SideMenuItem trapezoidalStripItem = new SideMenuItem();
            trapezoidalStripItem.Label = EC7.Properties.Resources.Fundationtype;
            trapezoidalStripItem.TypeDescription = EC7.Properties.Resources.Trapezoidalstripfoundation;
            trapezoidalStripItem.ImageStyle = resources[TrapezoidalStripFoundationStyleKey] as Style;
            trapezoidalStripItem.Pages.Add(templatePage);
            trapezoidalStripItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Select, new MouseGesture(MouseAction.LeftClick)));
            group.InsertMenuItem(trapezoidalStripItem);

            // The loop runs three passes (i = 10, 11, 12). Since i is not read in the body, it
            // adds three items built identically with the PileCaps description and pile caps
            // style.
            for (int i = 10; i <= 12; i++)
            {
                SideMenuItem pileCapsItem = new SideMenuItem();
                pileCapsItem.Label = EC7.Properties.Resources.Fundationtype;
                pileCapsItem.TypeDescription = EC7.Properties.Resources.PileCaps;
                pileCapsItem.ImageStyle = resources[PileCapsStyleKey] as Style;
                pileCapsItem.Pages.Add(templatePage);
                pileCapsItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Select, new MouseGesture(MouseAction.LeftClick)));
                group.InsertMenuItem(pileCapsItem);
            }
            // The group is inserted into the window's menu only after all its items are added. The
            // second argument is null here and for the three later groups.
            mainWindow.SideMenu.InsertMenuGroup(group, null);

            // The calculation group begins here. Unlike the foundation-type items, each item in
            // this group binds left click to its own command on SideControlViewModel.
            SideMenuGroup group2 = new SideMenuGroup();
            group2.Header.Label = EC7.Properties.Resources.Calculation;

            SideMenuItem geometry = new SideMenuItem();
            geometry.Label = EC7.Properties.Resources.Geometry;
            geometry.ImageStyle = resources[GeometryStyleKey] as Style;
            geometry.Pages.Add(templatePage);
            // Clicking geometry runs the Geometry command. The separate ChangedToGeometryView
            // event is what moves the menu selection back to this item.
            geometry.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Geometry, new MouseGesture(MouseAction.LeftClick)));
            group2.InsertMenuItem(geometry);
            // Stored after the item is inserted into its group, so OnChangedToGeometryView only
            // ever selects an item that already belongs to the menu.
            this.geometryItem = geometry;

            SideMenuItem pilesItem = new SideMenuItem();
            pilesItem.Label = EC7.Properties.Resources.PileCaps;
            pilesItem.ImageStyle = resources[PilesStyleKey] as Style;
            pilesItem.Pages.Add(templatePage);
            // The item labelled with the PileCaps resource runs the PilesLocation command.
            pilesItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.PilesLocation, new MouseGesture(MouseAction.LeftClick)));
            group2.InsertMenuItem(pilesItem);

            SideMenuItem soilItem = new SideMenuItem();
            soilItem.Label = EC7.Properties.Resources.Soilparameters;
            soilItem.ImageStyle = resources[SoilParametersStyleKey] as Style;
            soilItem.Pages.Add(templatePage);
            soilItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.SoilParameters, new MouseGesture(MouseAction.LeftClick)));
            group2.InsertMenuItem(soilItem);

            SideMenuItem loadsItem = new SideMenuItem();
            loadsItem.Label = EC7.Properties.Resources.Loads;
            loadsItem.ImageStyle = resources[LoadsStyleKey] as Style;
            loadsItem.Pages.Add(templatePage);
            loadsItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Loads, new MouseGesture(MouseAction.LeftClick)));
            group2.InsertMenuItem(loadsItem);

            SideMenuItem designItem = new SideMenuItem();
            designItem.Label = EC7.Properties.Resources.Designparameters;
            designItem.ImageStyle = resources[ReinforcementParametersStyleKey] as Style;
            designItem.Pages.Add(templatePage);
            // DisignParameters is the command's name on the view model as it stands; the binding
            // must match that spelling.
            designItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.DisignParameters, new MouseGesture(MouseAction.LeftClick)));
            group2.InsertMenuItem(designItem);

            SideMenuItem reinforcementParametersItem = new SideMenuItem();
            reinforcementParametersItem.Label = EC7.Properties.Resources.ReinforcementParameters;
            reinforcementParametersItem.ImageStyle = resources[ReinforcementParametersStyleKey] as Style;
            reinforcementParametersItem.Pages.Add(templatePage);
            reinforcementParametersItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.ReinforcementParameters, new MouseGesture(MouseAction.LeftClick)));
            group2.InsertMenuItem(reinforcementParametersItem);
            // The calculation group is added to the window's menu after the foundation-type group.
            mainWindow.SideMenu.InsertMenuGroup(group2, null);

            // The preview group binds its three items to the ULS, SLS and Reinforcment commands,
            // again with the shared template page.
            SideMenuGroup group3 = new SideMenuGroup();
            group3.Header.Label = EC7.Properties.Resources.Prewiewresults;

            SideMenuItem ulsItem = new SideMenuItem();
            ulsItem.Label = EC7.Properties.Resources.UltimateLimitState;
            ulsItem.ImageStyle = resources[UltimateLimitStateStyleKey] as Style;
            ulsItem.Pages.Add(templatePage);
            ulsItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.ULS, new MouseGesture(MouseAction.LeftClick)));
            group3.InsertMenuItem(ulsItem);

            SideMenuItem slsItem = new SideMenuItem();
            slsItem.Label = EC7.Properties.Resources.ServicebilityLimitState;
            slsItem.ImageStyle = resources[ServiceabilityLimitStateStyleKey] as Style;
            slsItem.Pages.Add(templatePage);
            slsItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.SLS, new MouseGesture(MouseAction.LeftClick)));
            group3.InsertMenuItem(slsItem);

            SideMenuItem reinforcementItem = new SideMenuItem();
            reinforcementItem.Label = EC7.Properties.Resources.Reinforcment;
            reinforcementItem.ImageStyle = resources[ReinforcementStyleKey] as Style;
            reinforcementItem.Pages.Add(templatePage);
            reinforcementItem.InputBindings.Add(new MouseBinding(mainViewModel.SideControlViewModel.Reinforcment, new MouseGesture(MouseAction.LeftClick)));
            group3.InsertMenuItem(reinforcementItem);
            mainWindow.SideMenu.InsertMenuGroup(group3, null);

            // The results items carry no input bindings, so clicking them runs no view-model
            // command. What they show is decided solely by the page each one holds.
            SideMenuGroup group4 = new SideMenuGroup();
            group4.Header.Label = EC7.Properties.Resources.Results;

            SideMenuItem issueItem = new SideMenuItem();
            issueItem.Label = EC7.Properties.Resources.Issue;
            issueItem.ImageStyle = resources[IssueStyleKey] as Style;
            // This item holds the issue selector page instead of the shared template page.
            issueItem.Pages.Add(issueSelectorPage);
            group4.InsertMenuItem(issueItem);

            SideMenuItem calcNoteItem = new SideMenuItem();
            calcNoteItem.Label = EC7.Properties.Resources.CalculationNote;
            calcNoteItem.ImageStyle = resources[CalculationNoteStyleKey] as Style;
            // The calculation note page is used only by this item.
            calcNoteItem.Pages.Add(calcNotePage);
            group4.InsertMenuItem(calcNoteItem);

            SideMenuItem personalizationItem = new SideMenuItem();
            personalizationItem.Label = EC7.Properties.Resources.Personalization;
            personalizationItem.ImageStyle = resources[PersonalizationStyleKey] as Style;
            // The personalization window is added as this item's page, like the other two results
            // pages.
            personalizationItem.Pages.Add(personalizationPage);
            group4.InsertMenuItem(personalizationItem);
            // The results group is inserted last, after the three earlier groups.
            mainWindow.SideMenu.InsertMenuGroup(group4, null);
        }

        /// <summary>
        /// Handles ChangedToGeometryView by selecting the geometry item in the side menu. The null
        /// check covers an event raised during construction, before geometryItem and sideMenu are
        /// assigned; in that case nothing happens.
        /// </summary>
        internal void OnChangedToGeometryView(object sender, EventArgs e)
        {
            if (this.geometryItem != null)
            {
                this.sideMenu.SelectedItem = this.geometryItem;
            }
        }

        /// <summary>
        /// Selects the first foundation-type item, the same one marked selected when the menu was
        /// built. The constructor assigns mainMenuItem before building any other item. After
        /// construction completes, the check therefore always passes and the selection is set.
        /// </summary>
        public void ShowMainMenu()
        {
            if (this.mainMenuItem != null)
            {
                this.sideMenu.SelectedItem = this.mainMenuItem;
            }
        }
    }
}
