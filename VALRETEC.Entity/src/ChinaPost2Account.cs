/*
 * Exposes ChinaPost2 settings as named properties over the slots of a ThirdPartyAccount and picks
 * the product number for a destination country. The tracked-country text in Ext20 is split into a
 * cached upper-case array. That cache is built in the constructor and rebuilt whenever
 * TrackParcelCountries is set. GetBizProductNo reads only the cache, so writing Owner.Ext20
 * directly, bypassing the property, leaves the cache unchanged until the next set or a new
 * instance.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using VALRETEC.Utilities;

namespace VALRETEC.Entity
{
    public class ChinaPost2Account : BasicAccount
    {
        const ThirdPartyAccountType _accountType = ThirdPartyAccountType.ChinaPost2;

        /// <summary>
        /// Null when Ext20 is null; otherwise the entries SplitToArray returns for the upper-cased
        /// text.
        /// </summary>
        string[] _trackParcelCountries; 

        /// <summary>
        /// Chains to the owner constructor, so the cache is built for new records too.
        /// </summary>
        public ChinaPost2Account()
            : this(new ThirdPartyAccount(_accountType))
        { }

        /// <summary>
        /// The base type is the fixed ChinaPost2 constant, not owner.AccountType.
        /// </summary>
        public ChinaPost2Account(ThirdPartyAccount owner)
            : base(owner, _accountType)
        {
            SetTrackParcelCountries();
        }

        public string EcCompanyId
        {
            get { return Owner.Account; }
            set { Owner.Account = value; }
        }

        public string SecretKey
        {
            get { return Owner.SecretKey; }
            set { Owner.SecretKey = value; }
        }

        public string BizProductNo
        {
            get { return Owner.Ext1; }
            set { Owner.Ext1 = value; }
        }
        public string MailType
        {
            get { return Owner.Ext2; }
            set { Owner.Ext2 = value; }
        }
        public string WhCode
        {
            get { return Owner.Ext3; }
            set { Owner.Ext3 = value; }
        }
        public string Forecastshut
        {
            get { return Owner.Ext4; }
            set { Owner.Ext4 = value; }
        }
        public string MailSign
        {
            get { return Owner.Ext5; }
            set { Owner.Ext5 = value; }
        }


        public string SenderName
        {
            get { return Owner.Ext6; }
            set { Owner.Ext6 = value; }
        }
        public string SenderProvince
        {
            get { return Owner.Ext7; }
            set { Owner.Ext7 = value; }
        }
        public string SenderCity
        {
            get { return Owner.Ext8; }
            set { Owner.Ext8 = value; }
        }
        public string SenderAddress
        {
            get { return Owner.Ext9; }
            set { Owner.Ext9 = value; }
        }
        public string SenderPostcode
        {
            get { return Owner.Ext10; }
            set { Owner.Ext10 = value; }
        }
        public string SenderPhone
        {
            get { return Owner.Ext11; }
            set { Owner.Ext11 = value; }
        }


        public string DeclareSource
        {
            get { return Owner.Ext12; }
            set { Owner.Ext12 = value; }
        }
        public string DeclareType
        {
            get { return Owner.Ext13; }
            set { Owner.Ext13 = value; }
        }
        public string IdType
        {
            get { return Owner.Ext14; }
            set { Owner.Ext14 = value; }
        }
        public string IdNo
        {
            get { return Owner.Ext15; }
            set { Owner.Ext15 = value; }
        }
        public string TransferType
        {
            get { return Owner.Ext16; }
            set { Owner.Ext16 = value; }
        }
        public string BatteyFlag
        {
            get { return Owner.Ext17; }
            set { Owner.Ext17 = value; }
        }
        public string UndeliveryOption
        {
            get { return Owner.Ext18; }
            set { Owner.Ext18 = value; }
        }
        public string PaperSize
        {
            get { return Owner.Ext19; }
            set { Owner.Ext19 = value; }
        }
        /// <summary>
        /// The setter stores the text first, then rebuilds the cache from it; reversing the two
        /// would cache the old list.
        /// </summary>
        public string TrackParcelCountries
        {
            get { return Owner.Ext20; }
            set { Owner.Ext20 = value; SetTrackParcelCountries(); }
        }

        void SetTrackParcelCountries()
        {
            // The null-conditional keeps a null Ext20 from throwing and leaves the cache null.
            _trackParcelCountries = TrackParcelCountries?.ToUpper().SplitToArray();
        }

        /// <summary>
        /// Returns "003" only when all of these hold: BizProductNo is exactly "002", the cache has
        /// an entry, and the trimmed, upper-cased country matches one. Every other case returns
        /// BizProductNo unchanged. E.g. cache ["US"] with country " us " becomes "US", matches, and
        /// gives "003". With BizProductNo "001" the country is never examined.
        /// </summary>
        public string GetBizProductNo(string country)
        {
            // A null cache makes the length test false, so a missing or empty list never switches
            // the number.
            if(BizProductNo=="002" && _trackParcelCountries?.Length>0 && !string.IsNullOrWhiteSpace(country)){
                country = country.Trim().ToUpper();
                // Enumerable.Contains on strings is an exact, case-sensitive match; upper-casing
                // both sides removes case differences.
                if (_trackParcelCountries.Contains(country))
                {
                    return "003";
                }
            }

            return BizProductNo;
        }


    }

}
