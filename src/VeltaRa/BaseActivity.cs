/*
 * Base for the app's screens. It sets the layout's toolbar as the action bar with a title, chooses
 * the menu resource that the options menu inflates, and keeps the input method service for hiding
 * the keyboard. BaseInit must run after SetContentView, because it looks up the toolbar in the
 * content view. On restart the activity finishes and relaunches itself with its own intent, so it
 * is built again from scratch.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content;
using Android.Views.InputMethods;
using Android.Views;

using Xamarin.Essentials;

namespace VeltaRa
{
    public class BaseActivity : Activity
    {
        #region Variables
        /// <summary>
        /// OnCreateOptionsMenu inflates whatever this holds when the menu is built.
        /// </summary>
        public int MenuResourceID { get; set; } = Resource.Menu.no_menu;
        private InputMethodManager InputManager;
        #endregion

        #region Overrides
        protected override void OnRestart()
        {
            base.OnRestart();
            // Captured before Finish so the new instance receives the same extras.
            var intent = this.Intent;
            Finish();
            StartActivity(intent);
        }
        #endregion

        #region Methods
        public void BaseInit(int? menuResourceID, string actionBarTitle, Bundle bundle)
        {
            Xamarin.Essentials.Platform.Init(this, bundle);
            this.BaseInit(menuResourceID, actionBarTitle);
        }
        public void BaseInit(int? menuResourceID, string actionBarTitle)
        {
            // A null menu ID keeps the current MenuResourceID, which starts as no_menu.
            if (menuResourceID.HasValue)
                MenuResourceID = menuResourceID.Value;

            var toolBar = FindViewById<Android.Widget.Toolbar>(Resource.Id.toolbar);
            SetActionBar(toolBar);
            ActionBar.Title = actionBarTitle;

            // HideKeyboard uses this; before BaseInit it is null, and HideKeyboard's catch absorbs
            // the resulting error.
            InputManager = (InputMethodManager)GetSystemService(Context.InputMethodService);
        }

        public void HideKeyboard()
        {
            if (CurrentFocus != null)
            {
                try
                {
                    // NotAlways leaves open a keyboard that was shown with the forced flag.
                    InputManager.HideSoftInputFromWindow(CurrentFocus.WindowToken, HideSoftInputFlags.NotAlways);
                }
                catch
                {
                    // ignore
                }
            }
        }
        #endregion

        #region Android Options Menu
        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(MenuResourceID, menu);
            return base.OnCreateOptionsMenu(menu);
        }
        #endregion
    }
}
