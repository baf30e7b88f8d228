using System;
using System.Linq;

namespace VALRETEC {
    /// <summary>
    /// Splits one number text into phone and mobile: the first number is the phone, the second the
    /// mobile; a single number stands for both.
    /// </summary>
    public class PhoneAndMobile {
        public PhoneAndMobile(string phoneOrMobile) {
            string[] numbers = phoneOrMobile.SplitToArray(',', '，', '/', ';', '；');
            Phone = numbers.FirstOrDefault();
            Mobile = numbers.Length > 1 ? numbers[1] : Phone;
        }

        public string Phone { get; }

        public string Mobile { get; }
    }
}
