/*
 * Covers the main window's ribbon and notification work: property-change notices for bindings,
 * brief notifications, title bar restyling, the mini toolbar option tabs, floating window
 * placement, the customization dialog's lifecycle, the About text copied to the clipboard, and the
 * backstage account tab refresh. SetOptionTab creates the two MiniToolBarCustomizationControl tabs
 * that the dialog handlers use later, so it must run before the customization dialog first opens.
 * The dialog opening handler adds the help button and key handling. The closed handler takes the
 * help button off again and applies the tabs' changes only when the dialog ends with OK. The copy
 * action builds one small HTML-like markup string, strips it to plain text, and passes both to the
 * clipboard helper.
 */
using TeltaTro.Application;
using TeltaTro.Controls;
using TeltaTro.Controls.Controls;
using TeltaTro.MelsaNex;
using TeltaTro.Types;
using GartaTix.Properties;
using Syncfusion.SfSkinManager;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Environment = System.Environment;
using System.Collections.ObjectModel;
using TeltaTro.Constants;
using TeltaTro.StyleResources.Converters;
using System.ComponentModel;
using System.Windows.Interop;
using TeltaTro.MelsaNex.Interop;
using PropertyChangedEventArgs = System.ComponentModel.PropertyChangedEventArgs;
using TeltaTro.MelsaNex.Preferences;
using TeltaTro.MelsaNex.RensaVio;
using MiVisualTreeHelper = TeltaTro.MelsaNex.Controls.MiVisualTreeHelper;

using SelectionChangedEventArgs = System.Windows.Controls.SelectionChangedEventArgs;
namespace GartaTix
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : RibbonWindow, INotifyPropertyChanged, IGartaTixHost, IIntegratedMappingApplication
    {
        /// <summary>
        /// PropertyChanged event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no name is given, the compiler supplies the calling member's name; the
        /// null-conditional invoke makes the call a no-op when nothing is subscribed.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public void NotifyActiveWindowChanged()
        {
            // The property name is passed as a literal string, so it must match the bound
            // property's name exactly or listeners will not refresh.
            OnPropertyChanged("ActiveWindowId");
        }

        public void NotifyLastDocumentWindowChanged()
        {
            // Same pattern as NotifyActiveWindowChanged; the literal has to stay in step with the
            // property it names.
            OnPropertyChanged("LastDocumentWindowId");
        }

        /// <summary>
        /// Show Notification.notification object must have Message set, and if Title is not set then
        //  TeltaTro Pro will use a default title 
        /// </summary>
        /// <param name="message"></param>
        /// <param name="location"></param>
        /// <param name="timeToShow"></param>
        /// <param name="addToList"></param>
        public void ShowNotification(string message, System.Windows.Point location, int timeToShow = 2500, bool addToList = false)
        {
            // Wraps the message in a Simple notification titled with _mainWindowTitleRoot and
            // hands it to the NotificationObject overload; timeToShow (default 2500) and addToList
            // pass through unchanged.
            ShowNotification(new NotificationObject() 
                                         { 
                                             Title = _mainWindowTitleRoot, 
                                             Message = message, 
                                             Type = NotificationType.Simple, 
                                             TimeToShow = timeToShow, 
                                             NotificationLocation = location, 
                                             AddToList = addToList
                                         });
        }

        /// <summary>
        /// This method sets Title Bar style for application 
        /// </summary>
        /// <param name="bgColor">background color</param>
        /// <param name="fgColor">foreground color</param>
        private void SetWindowTileStyle(string bgColor = "RibbonWindowTitleBackground", string fgColor = "RibbonWindowTitleForeground")
        {
            // Every later step depends on finding a TitleBar inside MiRibbonWindow; if none is
            // found, the method changes nothing.
            TitleBar titleBar = MiVisualTreeHelper.FindChild<TitleBar>(MiRibbonWindow);

            if (titleBar != null)
            {
                //Set title bar properties.
                titleBar.Height = 60;

                // The style key is resolved to a brush; a null or UnsetValue result means the key
                // did not resolve, so the background work is skipped but the foreground work below
                // is still tried.
                object resourceBg = StyleKeyToBrushProvider.Convert(bgColor);
                if ((resourceBg != null) && (resourceBg != DependencyProperty.UnsetValue)
                    )
                {
                    titleBar.Background = (Brush)resourceBg;
                    // Walks the direct children of the title bar's parent; in each Grid found,
                    // only the first DockPanel child is painted (the break stops the inner loop),
                    // so that area matches the title bar.
                    for (int i = 0; i < System.Windows.Media.VisualTreeHelper.GetChildrenCount(titleBar.Parent); i++)
                    {
                        DependencyObject visuals = System.Windows.Media.VisualTreeHelper.GetChild(titleBar.Parent, i);
                        if (visuals is Grid)
                        {
                            for (int j = 0; j < System.Windows.Media.VisualTreeHelper.GetChildrenCount(visuals); j++)
                            {
                                if (System.Windows.Media.VisualTreeHelper.GetChild(visuals,j) is DockPanel dpanel)
                                {
                                    dpanel.Background = (Brush)resourceBg;
                                    break;
                                }
                            }
                        }
                    }
                    // The whole ribbon window takes the same background brush, not just the title
                    // bar.
                    MiRibbonWindow.Background = (Brush)resourceBg;
                }

                object resourceFg = StyleKeyToBrushProvider.Convert(fgColor);

                if ((resourceFg != null) && (resourceFg != DependencyProperty.UnsetValue))
                {
                    // bOnce makes the quick access toolbar recoloring happen only on the first
                    // call that resolves a foreground brush; later calls skip it and go straight
                    // to the title bar settings.
                    if (!bOnce)
                    {
                        //Find the quick access toolbar border and set the color of its rectangle and path.
                        if(MainRibbon.QuickAccessToolBar != null)
                        {
                            // Only the first Border under the quick access toolbar is used, and
                            // inside it only the first Rectangle gets the stroke and the first
                            // Path gets the fill.
                            Border miniToolBar = MiVisualTreeHelper.FindChild<Border>(MainRibbon.QuickAccessToolBar);

                            if(miniToolBar != null)
                            {
                                System.Windows.Shapes.Rectangle rect = MiVisualTreeHelper.FindChild<System.Windows.Shapes.Rectangle>(miniToolBar);
                                
                                if(rect != null)
                                {
                                    rect.Stroke = (Brush)resourceFg;
                                }

                                System.Windows.Shapes.Path path = MiVisualTreeHelper.FindChild<System.Windows.Shapes.Path>(miniToolBar);

                                if (path != null)
                                {
                                    path.Fill = (Brush)resourceFg;
                                }
                            }
                        }
                        bOnce = true;
                    }
                    // The try covers all the remaining title bar tweaks and the empty catch
                    // swallows any exception, so a failure partway keeps the changes made so far
                    // and skips the rest.
                    try
                    {
                        titleBar.Foreground = (Brush)resourceFg;
                        titleBar.FontSize = 14;

                        // The title text is found by the template part name "PART_Title"; the
                        // 9-unit top margin goes with the 60-unit bar height set above.
                        TextBlock headerTextBlock = titleBar.FindChild<TextBlock>("PART_Title");
                        if (headerTextBlock != null)
                        {
                            //Adjust Title bar content to vertically center
                            headerTextBlock.Margin = new Thickness(0, 9, 0, 0);
                        }

                        // This lookup goes through base.TitleBar rather than the titleBar found
                        // earlier; if the "Part_SysIcon" image exists it is collapsed, not
                        // removed.
                        Image appIconImage = base.TitleBar.FindChild<Image>("Part_SysIcon");

                        //Removing the app Icon. 
                        if (appIconImage != null)
                        {
                            appIconImage.Visibility = Visibility.Collapsed;
                        }

                        Brush borderColor = (Brush)resourceFg;

                        // The caption buttons sit in the StackPanel named "stack"; if it is
                        // missing, no button is resized or recolored.
                        StackPanel miniToolbarPanel = MiRibbonWindow.TitleBar.FindChild<StackPanel>("stack");

                        if (miniToolbarPanel != null)
                        {
                            for (int i = 0; i < miniToolbarPanel.Children.Count; i++)
                            {
                                object tbChild = miniToolbarPanel.Children[i];

                                // Children that are not WindowTitleBarButton are left alone; each
                                // matching button is first set to 40 by 38.
                                if (tbChild is Syncfusion.Windows.Tools.Controls.WindowTitleBarButton)
                                {
                                    WindowTitleBarButton child = tbChild as WindowTitleBarButton;
                                    //Set the cheveron dropdown list size in title bar.
                                    child.Width = 40;
                                    child.Height = 38;

                                    // NormalButton draws its glyph with the borders "border1" and
                                    // "border2", so both get the foreground brush and the outer
                                    // one also gets the background brush.
                                    if (child.Name == "NormalButton")
                                    {
                                        Border innerRectangle = child.FindChild<Border>("border1");
                                        if (innerRectangle != null)
                                        {
                                            innerRectangle.BorderBrush = borderColor;
                                        }

                                        Border outerRectangle = child.FindChild<Border>("border2");
                                        if (outerRectangle != null)
                                        {
                                            outerRectangle.BorderBrush = borderColor;
                                            outerRectangle.Background = (Brush)resourceBg;
                                        }
                                    }

                                    // MaxButton draws with the Border "maxpath", so only that
                                    // border is tinted. Every other button, including
                                    // NormalButton, takes the else branch: its first descendant
                                    // Path gets the fill, and its stroke is replaced only if it
                                    // already has one.
                                    if (child.Name == "MaxButton")
                                    {
                                        Border maxPath = child.FindChild<Border>("maxpath");
                                        if(maxPath != null)
                                        {
                                            maxPath.BorderBrush = borderColor;
                                        }
                                    }
                                    else
                                    {
                                        if (VisualUtils.FindDescendant(child,typeof(System.Windows.Shapes.Path)) is System.Windows.Shapes.Path path)
                                        {
                                            path.Fill = borderColor;
                                            if (path.Stroke != null)
                                            {
                                                path.Stroke = borderColor;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Set the option tabs and ultimately the context menu when floating windows
        /// </summary>
        public void SetOptionTab()
        {
            // Each call makes new controls that replace the earlier ones; both share Application
            // and are read by the customization dialog handlers, which need these fields set.
            MapperMiniToolBarCustomizationControlTab = new MiniToolBarCustomizationControl(MiniToolBarCustomizationType.Mapper) { ViewModel = { TeltaTroApplication = Application } };
            LayoutMiniToolBarCustomizationControlTab = new MiniToolBarCustomizationControl(MiniToolBarCustomizationType.Layout) { ViewModel = { TeltaTroApplication = Application } };

            // A new collection is assigned to MainRibbon.OptionTabs, replacing the old one, so
            // calling this again does not add duplicate Map and Layout tabs.
            OptionTabsCollection = new ObservableCollection<OptionTab>();
            OptionTab mapTabSettings = new OptionTab() { Header = Properties.Resources.Map_Toolbar_TabHeader, Content = MapperMiniToolBarCustomizationControlTab, TabPosition = TabPosition.Right };
            OptionTabsCollection.Add(mapTabSettings);

            OptionTab layoutTabSettings = new OptionTab() { Header = Properties.Resources.Layout_Toolbar_TabHeader, Content = LayoutMiniToolBarCustomizationControlTab, TabPosition = TabPosition.Right };
            OptionTabsCollection.Add(layoutTabSettings);

            MainRibbon.OptionTabs = OptionTabsCollection;
        }

        /// <summary>
        /// Display setting changes pass false to EnsureWindowsVisibleWhenFloating, which hands the
        /// flag on to BringFloatingRectIntoView.
        /// </summary>
        private void SystemEventsDisplaySettingsChanged(object sender, EventArgs e)
        {
            EnsureWindowsVisibleWhenFloating(false);
        }

        /// <summary>
        /// Moves floating windows to be visible on screen
        /// </summary>
        /// <param name="primaryMonitor"></param>
        public void EnsureWindowsVisibleWhenFloating(bool primaryMonitor)
        {
            // For each window the order is: save its size, pull the saved rectangle into view,
            // then move the floating window there. The as-casts give null for windows that are not
            // WindowInfo, so for those the bring-into-view step does nothing.
            foreach (IWindowInfo window in (System.Collections.Generic.IEnumerable<IWindowInfo>)Application.Windows)
            {
                // A floating window's rectangle is read from its float window, and the float window moves to where
                // the rectangle is brought.
                SaveWindowSizeInternal(window);
                (window as WindowInfo)?.BringFloatingRectIntoView(primaryMonitor);
                // Moving comes after BringFloatingRectIntoView, so the float window goes to the
                // corrected rectangle rather than the stale one.
                MoveFloatingWindow(window as WindowInfo);
            }
        }

        private void Ribbon_OnQATCustomizeDialogOpening(object sender, EventArgs e)
        {
            // These subscriptions are made on every opening; the closed handler detaches the Click
            // handler and takes the help button off the panel again so they do not pile up.
            _customizeRibbonHelpButton.Click += CustomizeRibbonHelpButton_Click;
            MainRibbon.QATCustomizationDialog.PreviewKeyDown += CustomizationDialog_PreviewKeyDown;
            MainRibbon.QATCustomizationDialog.DialogButtonPanel.Items.Add(_customizeRibbonHelpButton);

            // get the ok button
            this.Dispatcher.InvokeAsync(() =>
            {
                Button okButton = MainRibbon.QATCustomizationDialog.FindChild<Button>("PART_btnOk");
                if (okButton != null)
                {
                    MapperMiniToolBarCustomizationControlTab.DialogOkButton = okButton;
                    LayoutMiniToolBarCustomizationControlTab.DialogOkButton = okButton;
                }
            });
        }
        private void CustomizeRibbonHelpButton_Click(object sender, RoutedEventArgs e)
        {
            // The dialog's list index chooses the help topic: 0 ribbon, 1 quick access toolbar, 3
            // mapper mini toolbar, 4 layout toolbar. Index 2 or any other value shows no help, and
            // because the indexes are distinct, at most one branch runs.
            int selectedIndex = MainRibbon.QATCustomizationDialog.QATCustomizationListBox.SelectedIndex;
            //Selected toolbar is ribbon tool bar
            if (selectedIndex == 0)
            {
                TeltaTro.Application.MICore.Instance.CoreController.ShowContextHelp(TeltaTroConstants.RibbonCustomizationDialogHelpId, true);
            }
            //Selected toolbar is Quick Access tool bar
            if (selectedIndex == 1)
            {
                TeltaTro.Application.MICore.Instance.CoreController.ShowContextHelp(TeltaTroConstants.QatCustomizationDialogHelpId, true);
            }
            //Selected toolbar is Custom Mini Tool bar
            if (selectedIndex == 3)
            {
                TeltaTro.Application.MICore.Instance.CoreController.ShowContextHelp(TeltaTroConstants.MiniToolbarCustomizationDialogHelpId, true);
            }
            //Selected toolbar is Layout Mini Tool bar
            if (selectedIndex == 4)
            {
                TeltaTro.Application.MICore.Instance.CoreController.ShowContextHelp(TeltaTroConstants.LayoutToolbarCustomizationDialogHelpId, true);
            }
        }

        private void Ribbon_OnQATCustomizeDialogClosed(object sender, EventArgs e)
        {
            _customizeRibbonHelpButton.Click -= CustomizeRibbonHelpButton_Click;

            // Give unnamed ribbon tabs a name
            foreach (RibbonTab item in MainRibbon.Items.Cast<RibbonTab>().Where(item => string.IsNullOrEmpty(item.Name)))
            {
                // Hyphens in the GUID are replaced with underscores so the generated value works
                // as an element name.
                item.Name = string.Format("tab_{0}", Guid.NewGuid().ToString().Replace('-', '_')); // Switch normal guid hyphens with underscores
            }

            // The help button is taken off the panel before the result check, so it is removed
            // after both OK and Cancel.
            MainRibbon.QATCustomizationDialog.DialogButtonPanel.Items.Remove(_customizeRibbonHelpButton);
            

            // Anything other than a QATCustomizationDialog, or a DialogResult that is false or
            // null, returns here, so a cancelled dialog applies no mini toolbar changes.
            if (!(sender is QATCustomizationDialog dialog) || dialog.DialogResult != true)
            {
                return;
            }

            // The OK button of the customization dialog was pressed, so apply changes
            if (MapperMiniToolBarCustomizationControlTab.ViewModel.HasUserChanges)
            {
                MapperMiniToolBarCustomizationControlTab.ViewModel.ApplyCustomization();
            }
            
            if (LayoutMiniToolBarCustomizationControlTab.ViewModel.HasUserChanges)
            {
                LayoutMiniToolBarCustomizationControlTab.ViewModel.ApplyCustomization();
            }
            
            MainRibbon.QATCustomizationDialog.PreviewKeyDown -= CustomizationDialog_PreviewKeyDown;
        }
        private void CustomizationDialog_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Both name checks always run. If either finds an error, the Return key is marked
                // handled, which stops it reaching the dialog so Enter cannot act as the OK press
                // while a name is invalid.
                bool error = MapperMiniToolBarCustomizationControlTab.HasCustomizationNameError();
                if (error) { e.Handled = true; }
                error = LayoutMiniToolBarCustomizationControlTab.HasCustomizationNameError();
                if (error) { e.Handled = true; }
            }
        }

        private void LayerButton_OnLoaded(object sender, RoutedEventArgs e)
        {
            // The sender is cast to DependencyObject, and the first TextBlock in its tree gets the
            // localized label; if none exists, the button keeps its text.
            TextBlock lb = MiVisualTreeHelper.FindChild<TextBlock>((DependencyObject)sender);
            if (lb != null)
            {
                lb.Text = Properties.Resources.LayerOptionsButton_Label;
            }
        }

        private void ButtonCopyAbout_OnClick(object param)
        {
            // The wait cursor lasts until the notification call returns. Only logged-in,
            // non-subscription users have their user and subscription info refreshed, using this
            // window's handle.
            using (new WaitCursor())
            {
                // If we're logged in, update the commerce user information first because it may have been changed on the web.
                if (CommerceCloudUserInfo.IsLoggedIn && !IsSubscription)
                {
                    var hwnd = new WindowInteropHelper(this).Handle;
                    CommerceCloudUserInfo.UpdateUserInfo(hwnd);
                    CommerceCloudUserInfo.UpdateSubscription(hwnd, false);
                }

                ApplicationInformation applicationInformation = new ApplicationInformation();
                // The About text is built as a small subset of HTML (p, b, u, i, br) so the same
                // string can become both the markup and the plain-text forms.
                string markup =
                    // Application Information
                    "<p>" +
                    $"<b><u>{Properties.Resources.TeltaTroTitleString}</u></b><br>";
                // If anything in this block throws, the empty catch stops the appending, so the
                // copied text ends after the last part completed, at worst just the title line.
                try
                {
                    markup += "<i>" +
                        $"{applicationInformation.ApplicationVersion}<br>" +
                        $"{applicationInformation.BuildVersion} {applicationInformation.BuildNumber}<br>";
                    // Build type, user, date, revision and location are added only when
                    // ShowBuildVersion is set.
                    if (applicationInformation.ShowBuildVersion)
                    {
                        markup += string.Format("{0} build by {1} on {2}<br>", applicationInformation.BuildType, applicationInformation.SvnUserName, applicationInformation.BuildDate);
                        markup += $"Revision: {applicationInformation.RevisionNumber} from {applicationInformation.BuildLocation}<br>";
                    }
                    markup += "</i>" +
                        $"</p>" +

                        // Licensing
                        $"<p><b>{Properties.Resources.Ribbon_BackStageTab_License_Header}</b><br>";

                    // if user has a licenced desktop note that
                    if (!IsSubscription)
                    {
                        markup +=
                        $"{Properties.Resources.About_License_SerialNum_Text} <i>{CurrentLicenseSerialNumber}</i><br>" +
                        $"{Properties.Resources.About_License_AccessCode_Text} <i>{CurrentLicenseAccessCode}</i><br>" +
                        $"{Properties.Resources.About_License_LicenseTo_Text} <i>{applicationInformation.Licensee}</i><br>" +
                        $"{Properties.Resources.About_License_Organization_Text} <i>{applicationInformation.LicenseeOrganization}</i><br>";
                        // The OEM offline lines need Instance, OfflinePlanDetails and the Oem flag
                        // all to be set; otherwise no expiration line is written.
                        if (CommerceCloudUserInfo.Instance != null 
                            && CommerceCloudUserInfo.Instance.OfflinePlanDetails != null 
                            && CommerceCloudUserInfo.Instance.OfflinePlanDetails.Oem)  // handle the OEM offline case
                        {
                            // A date is shown only when PlanType is not 'P' and the expiration
                            // stamp is positive and later than the creation stamp. With creation
                            // 200 and expiration 100, the "none" text is shown. The date comes
                            // from FromUnixTime and is formatted in the current culture.
                            if (CommerceCloudUserInfo.Instance.OfflinePlanDetails.PlanType != 'P'
                                && CommerceCloudUserInfo.Instance.OfflinePlanDetails.ExpirationTimeStamp > 0 
                                && CommerceCloudUserInfo.Instance.OfflinePlanDetails.ExpirationTimeStamp > CommerceCloudUserInfo.Instance.OfflinePlanDetails.CreationTimeStamp)
                            {
                                markup += $"{Properties.Resources.OfflineExpirationLabel_Text} <i>" + CommerceCloudUserInfo.FromUnixTime(CommerceCloudUserInfo.Instance.OfflinePlanDetails.ExpirationTimeStamp).ToString(System.Globalization.CultureInfo.CurrentCulture) + "</i><br>";
                            }
                            else
                            {
                                markup += $"{Properties.Resources.OfflineExpirationLabel_Text} <i>{Properties.Resources.OfflineExpiration_None}</i><br>";
                            }
                        }
                        markup += $"<i>{CurrentLicenseInformationString}</i><br>";
                    }
                    // get the email if logged in, otherwise a not logged in text
                    string email = "";
                    // When logged in, the email comes from Instance and is empty in the text if
                    // Instance is null; otherwise the localized not-logged-in text is used.
                    if (CommerceCloudUserInfo.IsLoggedIn)
                    {
                        email = CommerceCloudUserInfo.Instance?.Email;
                    }
                    else
                    {
                        email = Properties.Resources.About_Copy_NotLoggedIn;
                    }
                    string result = TeltaTro.Controls.Properties.Resources.Ribbon_BackStageTab_LiApi_Account_Label;
                    markup += $"{result} <i>{email}</i><br>" +
                              $"{Properties.Resources.About_Copy_IsSubscription}: <i>{IsSubscription}</i><br>";

                    // Only if logged in get the necessary information.
                    if (CommerceCloudUserInfo.IsLoggedIn)
                    {
                        markup+= $"{Properties.Resources.About_License_Plan_Text} <i>{SubscriptionPlan}</i><br>" +
                                 $"<u>{Properties.Resources.About_Copy_LIAPIPlan}:</u><br>" +
                                 $"{TeltaTro.Controls.Properties.Resources.Ribbon_BackStageTab_LiApi_PlanType_Label} <i>{CommerceCloudUserInfo.Instance?.LiApiPlan?.Description}</i><br>" +
                                 $"{TeltaTro.Controls.Properties.Resources.Ribbon_BackstageTab_SubscriptionEndDate_Label} <i>{CommerceCloudUserInfo.Instance?.LiApiPlan?.SubscriptionEndDate}</i><br>" +
                                 $"{Properties.Resources.About_Copy_FreePlan}: <i>{CommerceCloudUserInfo.Instance?.LiApiPlan?.IsFreePlan}</i><br>" +
                                 $"{Properties.Resources.About_Copy_Quota}: <i>{CommerceCloudUserInfo.Instance?.LiApiPlan?.CreditQuota}</i><br>" +
                                 $"{TeltaTro.Controls.Properties.Resources.Ribbon_BackStageTab_LiApi_Credits_Used_Label}: <i>{CommerceCloudUserInfo.Instance?.LiApiPlan?.CreditsUsed}</i><br>" +
                                 $"{TeltaTro.Controls.Properties.Resources.Ribbon_BackStageTab_LiApi_Credits_Left_Label}: <i>{CommerceCloudUserInfo.Instance?.LiApiPlan?.CreditsRemaining}</i><br>" +
                                 $"{TeltaTro.Controls.Properties.Resources.Ribbon_BackStageTab_LiApi_Next_Quota_Label} <i>{CommerceCloudUserInfo.Instance?.LiApiPlan?.NextQuotaPeriodStartDate}</i><br>";
                    }
                    // The locale section closes the license paragraph first and opens its own, so
                    // each section stays in a separate <p> pair.
                    markup+= $"</p>" +

                        // Locale
                        $"<p><b>{Properties.Resources.About_Locale_Text}</b><br>" +
                        $"UILocale: <i>{applicationInformation.UILocale}</i><br>" +
                        $"AppLocale: <i>{applicationInformation.AppLocale}</i><br>" +
                        $"Charset: <i>{applicationInformation.Charset}</i><br>" +
                        $"<u>{Properties.Resources.About_Locale_Formatting_Text}:</u><br>" +
                        $"{Properties.Resources.About_Locale_Date_Formatting_Text} <i>{applicationInformation.SampleDate}</i><br>" +
                        $"{Properties.Resources.About_Locale_Number_Formatting_Text} <i>{applicationInformation.SampleNumber}</i><br>" +
                        $"</p>";
                }
                catch
                {
                }

                // Only the tags used above are removed: <br> becomes a CRLF line break and the
                // rest are dropped, so "<b><u>Title</u></b><br>" becomes "Title" and a line break.
                string finalText = markup.Replace("<p>", "").Replace("</p>", "")
                    .Replace("<br>", "\r" + "\n")
                    .Replace("<b>", "").Replace("</b>", "")
                    .Replace("<u>", "").Replace("</u>", "")
                    .Replace("<i>", "").Replace("</i>", "")
                    .Replace("<pre>", "").Replace("</pre>", "");

                //give it to clipboard
                ClipboardHelper.CopyToClipboard(markup, finalText);
                // The notification is placed at the copy button, or at StMiniToolbarPopUpImage
                // when the button is not visible, and is shown with a timeToShow of 5000 instead
                // of the default.
                FrameworkElement location = ButtonCopyAbout;
                if (!location.IsVisible)
                {
                    location = StMiniToolbarPopUpImage;
                }
                ShowNotification(Properties.Resources.About_Copy_Notification, FrameworkElementExtension.GetScreenCoordinate(location, true), 5000);
            }
        }


        private void RibbonBackStage_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This runs only when LiApiBackStageTabItem is among the newly selected items, so
            // switching to any other backstage tab does nothing.
            if (e.AddedItems.Contains(LiApiBackStageTabItem))
            {
                // Refresh the offline subscription details before updating the account information
                UpdateOfflineSubscriptionDetails();
                // The offline details are refreshed before the account control redraws, so it
                // shows the updated subscription data.
                CommerceCloudUserInfoControl.UpdateUi();
            }
        }
    }
}
