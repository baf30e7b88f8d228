/*
 * Describes how one Excel export column is laid out: its type, title, tooltip, size, number
 * format, alignment, wrapping and four platform flags. It is applied as an attribute on enum
 * members. The public constructor fills in format and alignment defaults from the column type.
 * CreateItems reads that attribute from each requested member and clones it, using the member's
 * integer value as Id. IsSelected raises PropertyChanged, so a bound view can switch columns on
 * and off.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NPOI.SS.UserModel;

namespace VALRETEC.BLL.Excel
{
    public class ExportColumn : Attribute, INotifyPropertyChanged
    {
        /// <summary>
        /// 构造
        /// </summary>
        public ExportColumn(ExcelColumnType type)
        {
            // Only the alignment and format defaults depend on the type. Boolean has no case, so
            // it keeps the default horizontal alignment and no format.
            switch (type)
            {
                case ExcelColumnType.String:
                    Alignment = HorizontalAlignment.Left;
                    break;

                case ExcelColumnType.Numeric:
                    Alignment = HorizontalAlignment.Right;
                    break;

                case ExcelColumnType.Int:
                    // As an Excel format, every # is an optional digit, with no decimal point and
                    // no grouping. So 1234.6 is shown as a whole number, 1235.
                    Format = "########################";
                    Alignment = HorizontalAlignment.Right;
                    break;

                case ExcelColumnType.DataTime:
                    Format = "yyyy-MM-dd HH:mm:ss";
                    Alignment = HorizontalAlignment.Center;
                    break;

                case ExcelColumnType.Image:
                    Alignment = HorizontalAlignment.Center;
                    break;
            }
            // Vertical centering is set for every type, whatever the switch did.
            VerticalAlignment = VerticalAlignment.Center;
            Type = type;
        }

        /// <summary>
        /// Returns one column per item, in the order given. A member without the attribute is
        /// skipped, duplicates give duplicate columns, and no items give an empty array.
        /// </summary>
        public static ExportColumn[] CreateItems<TEnum>(params TEnum[] items) where TEnum : struct
        {
            var type = typeof(TEnum);
            if (type.IsEnum)
            {
                var list = new List<ExportColumn>();
                foreach (var value in items)
                {
                    ExportColumn attribute;
                    // The attribute is found by the member's name, so the value has to match a
                    // named enum member.
                    if (GlobalHelper.TryGetCustomAttribute<ExportColumn>(type, value.ToString(), out attribute))
                    {
                        // The enum's numeric value becomes the Id, which lets a caller map the
                        // column back to the member.
                        list.Add(new ExportColumn(Convert.ToInt32(value), attribute));
                    }
                }
                return list.ToArray();
            }
            // Any TEnum that is not an enum is rejected here.
            throw new ArgumentOutOfRangeException(type.FullName);
        }

        /// <summary>
        /// Copies the attribute's settings but not IsSelected or event subscribers, so each copy
        /// starts unselected with no listeners.
        /// </summary>
        private ExportColumn(int id, ExportColumn data)
        {
            Id = id;
            Type = data.Type;
            Title = data.Title;
            Tooltip = data.Tooltip;
            Width = data.Width;
            Height = data.Height;
            Format = data.Format;
            Alignment = data.Alignment;
            VerticalAlignment = data.VerticalAlignment;
            WrapText = data.WrapText;
            isAli = data.isAli;
            isDH = data.isDH;
            isWish = data.isWish;
            isEbay = data.isEbay;

        }


        /// <summary>
        /// Keeps handler delegates out of binary serialization. That is why the event below uses
        /// explicit accessors over this field.
        /// </summary>
        [NonSerialized]
        private PropertyChangedEventHandler _propertyChanged;



        private bool _isSelected;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Reading into a local first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            var propertyChanged = _propertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Set only by the cloning constructor. An instance read straight from an attribute has Id
        /// 0.
        /// </summary>
        public int Id
        {
            get;
            private set;
        }

        public ExcelColumnType Type
        {
            get;
            private set;
        }

        public string Title
        {
            get;
            set;
        }

        public string Tooltip
        {
            get;
            set;
        }

        public short Width
        {
            get;
            set;
        }

        public short Height
        {
            get;
            set;
        }

        public string Format
        {
            get;
            set;
        }

        public HorizontalAlignment Alignment
        {
            get;
            set;
        }

        public VerticalAlignment VerticalAlignment
        {
            get;
            set;
        }

        public bool WrapText
        {
            get;
            set;
        }

        public bool isAli
        {
            get;
            set;
        }

        public bool isDH
        {
            get;
            set;
        }

        public bool isWish
        {
            get;
            set;
        }

        public bool isEbay
        {
            get;
            set;
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Raises the event only on a real change, so setting the same value again stays
                // silent.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }
    }
}
