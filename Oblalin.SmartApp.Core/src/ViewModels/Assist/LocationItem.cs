namespace Oblalin.SmartApp.Core.ViewModels.Assist
{
    /// <summary>
    /// One named location attached to a plus program, shown when its entry is expanded.
    /// </summary>
    public class LocationItem : ViewModelBase
    {
        #region prop

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name { get; set; }

        #endregion
    }
}
