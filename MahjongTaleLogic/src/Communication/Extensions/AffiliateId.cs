/*
 * Maps pairs of affiliate type and integration type to fixed integer affiliate ids and back. GetId
 * looks a pair up in the static table and falls back to -1. FromId scans the table's values for
 * the key. AffiliateKey compares and hashes by value, so a newly built key still finds its entry.
 */
using System.Collections.Generic;
using System.Linq;
using MahjongTaleLogic.Communication.Enumerations.Affiliate;

namespace MahjongTaleLogic.Communication.Extensions
{
    public static class AffiliateId
    {
        /// <summary>
        /// Only two pairs are listed, both with native integration, so any other pair counts as
        /// unknown.
        /// </summary>
        private static readonly Dictionary<AffiliateKey, int> AFFILIATE_IDS = new Dictionary<AffiliateKey, int>
        {
            { new AffiliateKey(Enumerations.Affiliate.AffiliateType.GooglePlay, IntegrationType.Native), 400356 },
            { new AffiliateKey(Enumerations.Affiliate.AffiliateType.AppStore, IntegrationType.Native), 400355 }
        };

        private const int UNKNOWN_ID = -1;

        public static int GetId(AffiliateKey affiliateKey)
        {
            return !AFFILIATE_IDS.TryGetValue(affiliateKey, out var id) ? UNKNOWN_ID : id;
        }

        public static AffiliateKey FromId(int affiliateId)
        {
            // This is a linear scan over the values. With no match, FirstOrDefault yields the
            // default pair (null key, value 0); the check below turns that into null, so -1 gives
            // null.
            var affiliateKeyDictionaryEntry = AFFILIATE_IDS.FirstOrDefault(entry => entry.Value == affiliateId);
            if (affiliateKeyDictionaryEntry.Equals(default(KeyValuePair<AffiliateKey, int>)))
            {
                return null;
            }

            return affiliateKeyDictionaryEntry.Key;
        }

        public class AffiliateKey
        {
            public Enumerations.Affiliate.AffiliateType AffiliateType { get; set; }
            public IntegrationType IntegrationType { get; set; }

            public AffiliateKey(Enumerations.Affiliate.AffiliateType affiliateType, IntegrationType integrationType)
            {
                AffiliateType = affiliateType;
                IntegrationType = integrationType;
            }

            protected bool Equals(AffiliateKey other)
            {
                return AffiliateType == other.AffiliateType && IntegrationType == other.IntegrationType;
            }

            public override bool Equals(object obj)
            {
                return obj != null && 
                       (ReferenceEquals(this, obj) ||
                       obj.GetType() == GetType() && 
                       Equals((AffiliateKey) obj));

            }

            /// <summary>
            /// The unchecked block lets overflow wrap. For example, values 2 and 1 give 2*397 =
            /// 794, and 794 ^ 1 = 795.
            /// </summary>
            public override int GetHashCode()
            {
                unchecked
                {
                    return ((int) AffiliateType * 397) ^ (int) IntegrationType;
                }
            }

            /// <summary>
            /// Static object.Equals handles null on either side before calling the override, so
            /// comparing a key to null does not throw.
            /// </summary>
            public static bool operator ==(AffiliateKey left, AffiliateKey right) => Equals(left, right);
            public static bool operator !=(AffiliateKey left, AffiliateKey right) => !Equals(left, right);
        }
    }
}
