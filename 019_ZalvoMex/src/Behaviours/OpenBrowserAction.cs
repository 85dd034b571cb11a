/*
 * A trigger action for buttons that opens the Uri property in the user's default browser each time
 * it is triggered. Uri and NeedSso are dependency properties registered through
 * ReactivePropertyRegistry from property expressions rather than from name strings.
 */
using System.Windows.Interactivity;
using ReactiveUI;
using System;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Behaviours
{
    /// <summary>
    /// Button을 클릭하면 브라우저를 실행하는 Interactivity 입니다.
    /// </summary>
    public partial class OpenBrowserAction : TriggerAction<Button>
    {
        public static readonly DependencyProperty UriProperty = ReactivePropertyRegistry.Register<OpenBrowserAction, string>(x => x.Uri);

        public static readonly DependencyProperty NeedSsoProperty = ReactivePropertyRegistry.Register<OpenBrowserAction, bool>(x => x.NeedSso);

        public string Uri
        {
            get => (string)GetValue(UriProperty);
            set => SetValue(UriProperty, value);
        }

        public bool NeedSso
        {
            get => (bool)GetValue(NeedSsoProperty);
            set => SetValue(NeedSsoProperty, value);
        }

        /// <summary>
        /// Opens Uri in the user's default browser.
        /// </summary>
        protected override void Invoke(object parameter)
        {
            // The address comes only from Uri and is passed with an empty rectangle and both
            // boolean flags set to false.
            new Formula.Core.Browsers.DefaultBrowser().Open(Uri, System.Drawing.Rectangle.Empty, false, false);
        }
    }
}
