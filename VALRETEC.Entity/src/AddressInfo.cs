/*
 * Holds one postal address and supplies random sample addresses. GetRandomAddress picks an inner
 * array of the static _randomAddress table by the enum's byte value and chooses one entry with the
 * shared _random. It returns a CopyTo clone, so the caller's edits never reach the shared table.
 * For AddressRandomType.Us it also fills a random six-digit Postcode.
 */
using System;
using System.Collections.Generic;

namespace VALRETEC.Entity
{
    public class AddressInfo
    {
        private static readonly Random _random = new Random();

        /// <summary>
        /// 姓名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 街道地址
        /// </summary>
        public string Street { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// 省
        /// </summary>
        public string Province { get; set; }

        /// <summary>
        /// 国家
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// 国家二位编码
        /// </summary>
        public string CountryCode { get; set; }

        /// <summary>
        /// 邮编
        /// </summary>
        public string Postcode { get; set; }

        /// <summary>
        /// 手机
        /// </summary>
        public string Mobile { get; set; }

        /// <summary>
        /// 电话
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// Builds a new instance with every property copied field by field. The values are strings,
        /// so the clone and the original share nothing that can be changed in place.
        /// </summary>
        public AddressInfo CopyTo()
        {
            return new AddressInfo
            {
                Name = this.Name,
                Street = this.Street,
                City = this.City,
                Postcode = this.Postcode,
                Country = this.Country,
                CountryCode = this.CountryCode,
                Mobile = this.Mobile,
                Tel = this.Tel,
                Province = this.Province,
            };
        }

        /// <summary>
        /// Template rows, grouped by outer index; an AddressRandomType value cast to byte selects
        /// the group. Entries carry only Name, Street, Province, Country and CountryCode, so the
        /// other fields of a returned copy start as null.
        /// </summary>
        private static readonly AddressInfo[][] _randomAddress =
        {
            new[]
            {
                new AddressInfo{ Name = "Freetown-1", Street = "17 Lumley Beach Rd", Province = "Freetown", Country = "Sierra Leone", CountryCode = "SL" },
                new AddressInfo{ Name = "Freetown-2", Street = "14B Signal Hill Rd",Province = "Freetown", Country = "Sierra Leone", CountryCode = "SL" },
                new AddressInfo{ Name = "Freetown-5", Street = "3 Becklyn Drive",Province = "Freetown",  Country = "Sierra Leone", CountryCode = "SL" },
                new AddressInfo{ Name = "Freetown-9", Street = "117 main regent road",Province = "Freetown",  Country = "Sierra Leone", CountryCode = "SL" },
                new AddressInfo{ Name = "Bo-1", Street = "103, Bo-Kenema Highway",Province = "Bo",  Country = "Sierra Leone", CountryCode = "SL" },
                new AddressInfo{ Name = "Koidu-1", Street = "A41 Resettlement",Province = "Koidu",  Country = "Sierra Leone", CountryCode = "SL" },
            },
        };

        public static AddressInfo GetRandomAddress(AddressRandomType addressType)
        {
            // The enum's numeric value is the outer index, so a value of 0 reads the first group.
            var addrs = _randomAddress[(byte)addressType];
            // Random.Next(n) returns 0 through n-1, which is always a valid index for a non-empty
            // group.
            var rndPos = _random.Next(addrs.Length);
            // The entry is copied before it is returned so that setting Postcode below never
            // changes the template.
            var addr = addrs[rndPos].CopyTo();
            if (addressType == AddressRandomType.Us)
            {
                // The upper bound is exclusive, so the code falls between 150000 and 199998.
                addr.Postcode = _random.Next(150000, 199999).ToString();
            }
            return addr;
        }
    }
}
