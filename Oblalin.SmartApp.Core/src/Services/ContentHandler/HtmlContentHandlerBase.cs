/*
 * Supplies HTML content for each content type and device content setting. Raw markup comes from
 * the overridable Load, and each {key} placeholder is replaced with its text from the localization
 * binder. HtmlContentFor is the entry point: it translates once per type and setting pair and
 * serves later requests from an in-memory cache, so a subclass's Load runs only on the first
 * request for a pair.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Oblalin.SmartApp.Core.Services.Connection;
using MvvmCross.Localization;

namespace Oblalin.SmartApp.Core.Services.ContentHandler
{
    public abstract class HtmlContentHandlerBase : IHtmlContentHandler
    {
        /// <summary>
        /// Translated HTML keyed by GetCacheKey; entries are never removed, so later changes to the
        /// source markup show only in a new instance.
        /// </summary>
        private Dictionary<string, string> htmlContentCache;
        private Dictionary<string, string> htmlBaseUrlCache;

        public HtmlContentHandlerBase()
        {
            htmlBaseUrlCache = new Dictionary<string, string>();
            htmlContentCache = new Dictionary<string, string>();
        }

        public string HtmlContentFor(HtmlContentType type, ContentSetting deviceContentType)
        {
            var cacheKey = GetCacheKey(type, deviceContentType);
            if (!htmlContentCache.ContainsKey(cacheKey))
            {
                var htmlContent = TranslateContent(type, deviceContentType);
                htmlContentCache.Add(cacheKey, htmlContent);
            }

            return htmlContentCache[cacheKey];
        }

        public virtual string BaseUrlFor(HtmlContentType type)
        {
            return String.Empty;
        }

        public virtual string Load(HtmlContentType type, ContentSetting deviceType)
        {
            return string.Empty;
        }

        private string TranslateContent(HtmlContentType type, ContentSetting deviceType)
        {
            var html = Load(type, deviceType);

            //Translate
            var languageBinder = new MvxLanguageBinder(Constants.LocalizationGeneralNamespace, "Common");

            var replaceText = new Dictionary<string, string>();
            // The lazy match takes the shortest brace pair, so "{A} x {B}" yields two tags, {A}
            // and {B}, not one tag spanning both.
            Regex regex = new Regex("{(.*?)}");
            MatchCollection tagMatches = regex.Matches(html);

            foreach (var tag in tagMatches)
            {
                var targetText = tag.ToString();
                // Strips all leading '{' and trailing '}' to get the lookup key, e.g. {Title}
                // becomes Title.
                var textKey = targetText.TrimStart(new char[] { '{' }).TrimEnd(new char[] { '}' });

                if (!replaceText.ContainsKey(targetText))
                {
                    var languageText = languageBinder.GetText(textKey);

                    // Keys the binder has no text for are left out of replaceText, so their
                    // placeholders stay in the output unchanged.
                    if (languageText != null)
                    {
                        replaceText.Add(targetText, languageText);
                    }
                }
            }

            var newHtml = html;
            foreach (var key in replaceText.Keys)
            {
                // String.Replace swaps every occurrence, so a tag repeated in the HTML is
                // translated everywhere from one dictionary entry.
                newHtml = newHtml.Replace(key, replaceText[key]);
            }

            return newHtml;
        }

        /// <summary>
        /// Joins both enum values with an underscore, giving one distinct key per type and setting
        /// pair.
        /// </summary>
        private string GetCacheKey(HtmlContentType contentType, ContentSetting deviceType)
        {
            return $"{contentType}_{deviceType}";
        }
    }
}
