/*
 * Holds one notification's id, localization keys, type and the content settings it applies to,
 * with Title and Description as changeable display text. Translate fills that text from the keys
 * through an MvvmCross language binder, and FormatDescription then puts arguments into the
 * translated description, so it has to run after Translate. Clone gives a copy whose AvailableFor
 * list can change without touching the original.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Localization;
using Oblalin.SmartApp.Core.Services.Connection;

namespace Oblalin.SmartApp.Core.Services.Notifications
{
    public class Notification
    {
        public Notification(string id, string titleKey, string descriptionKey, NotificationType notificationType, List<ContentSetting> availableFor)
        {
            Id = id;
            TitleKey = titleKey;
            DescriptionKey = descriptionKey;
            NotificationType = notificationType;
            AvailableFor = availableFor;
        }

        public string Id { get; }

        public string Title { get; set; }

        public string TitleKey { get; }

        public string Description { get; set; }

        public string DescriptionKey { get; }

        public NotificationType NotificationType { get; }

        public List<ContentSetting> AvailableFor { get; }

        /// <summary>
        /// If the placeholders in Description do not match args, string.Format throws
        /// FormatException, which is swallowed, and Description keeps its old text.
        /// </summary>
        public void FormatDescription(params string[] args)
        {
            try
            {
                Description = string.Format(Description, args);
            }
            catch (FormatException)
            {
            }
        }

        /// <summary>
        /// A null or empty key leaves the matching text unchanged.
        /// </summary>
        public void Translate(IMvxLanguageBinder languageBinder)
        {
            if (!string.IsNullOrEmpty(TitleKey))
            {
                Title = languageBinder.GetText(TitleKey);
            }

            if (!string.IsNullOrEmpty(DescriptionKey))
            {
                Description = languageBinder.GetText(DescriptionKey);
            }
        }

        /// <summary>
        /// The copy carries Description but not Title, so Title stays null until Translate runs on
        /// the copy.
        /// </summary>
        public Notification Clone()
        {
            return new Notification(Id, TitleKey, DescriptionKey, NotificationType, new List<ContentSetting>(AvailableFor))
            {
                Description = Description
            };
        }
    }
}
