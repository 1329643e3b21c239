/*
 * Picks a legal-document URL for the player's region from a LegalLinkList asset loaded once when
 * the locator is constructed. Each public getter passes one link group to LocateLink, which tries
 * four keys in turn: the current locale, the current language, the group's default locale, then
 * its default language. It returns the first match, or null if none of the four keys match.
 */
#region

using System.Collections.Generic;
using Bejeweled.impl;

#endregion

namespace Bejeweled.Meta {
    public class LegalLinkLocator {
        public LegalLinkList legalLinks;


        public LegalLinkLocator() {
            Logger.SetFormat("LegalLinkLocator", Logger.FormatStyle.Blue);

            // The as-cast yields null when no resource of this name exists or it is not a
            // LegalLinkList.
            legalLinks = UnityEngine.Resources.Load("LegalLinkList") as LegalLinkList;
        }


        // Find the link to Eula by locale (country) first, then language.
        private string LocateLink(LegalLinkList.LegalLinkItem links) {
            // Each later lookup runs only if the earlier ones found nothing, so an exact locale
            // match beats a language match.
            var link = LocateInfoFromList(links.LegalLinks, PlugIns.Instance.GetCurrLocaleCode(true), false);

            if (link == null) {
                link = LocateInfoFromList(links.LegalLinks, PlugIns.Instance.GetCurrLanguageCode(), true);
            }

            if (link == null) {
                link = LocateInfoFromList(links.LegalLinks, links.defaultLocale, false);
            }

            if (link == null) {
                link = LocateInfoFromList(links.LegalLinks, links.defaultLanguage, true);
            }

            return link;
        }

        // If 'language' is true search the 'LegalLinks' list by 'language', else search the 'LegalLinks' list by 'locale'.
        private string LocateInfoFromList(List<LegalLinkList.LegalLinkItem.LegalLink> List, string key, bool language) {
            // Linear scan where the first entry whose key matches wins, so later entries with the
            // same key are ignored.
            foreach (var legalLink in List) {
                if (language) {
                    if (legalLink.language == key) {
                        return legalLink.link;
                    }
                }
                else if (legalLink.locale == key) {
                    return legalLink.link;
                }
            }

            return null;
        }

        public string GetEULALink() {
            return LocateLink(legalLinks.EULALinks_Android);
        }

        public string GetPaCPLink() {
            return LocateLink(legalLinks.PaCPLinks);
        }

        public string GetToSLink() {
            return LocateLink(legalLinks.ToSLinks);
        }
    }
}
