/*
 * Holds one product's price, discount, count and status values as a serializable object, plus an
 * optional list of child ProductInfo items. Each property wraps a private backing field, and each
 * setter compares before assigning: value types through Equals, strings through ReferenceEquals.
 * The result is a plain assignment, except where Equals treats different values as equal. That
 * matters for decimal scale and for signed zero in double. Money-like values are decimal, counts
 * are double, and the rest are int, bool or string.
 */
using System;
using System.Collections.Generic;

namespace Erplib
{
    [Serializable]
    public class ProductInfo
    {
        /// <summary>
        /// With [Serializable], formatters that honor the attribute write these private fields
        /// rather than the properties; all of them start as zero, false or null.
        /// </summary>
        private decimal BackDiscountField;
        private string BarCodeField;
        private bool CanDecimalField;
        private decimal ChangeDiscountField;
        private string ClassTypeField;
        private string CodeField;
        private decimal ContractIdField;
        private bool CtrlNegSellField;
        private decimal DecreaseDiscountField;
        private decimal DecreasePreferentialField;
        private decimal DiscountField;
        private int DiscountBillIdField;
        private int DiscountBillInxField;
        private double DiscountCountField;
        private int DiscountTypeField;
        private int DmBillIdField;
        private decimal DmPriceField;
        private decimal FrontDiscountField;
        private int GoodsTypeField;
        private decimal GtspzkPriceField;
        private int IdField;
        private int InxField;
        private int LogoField;
        private decimal MemberDiscountField;
        private decimal MinPriceField;
        private string NameField;
        private bool PackagedField;
        private decimal PreferentialMoneyField;
        private decimal PriceField;
        private double SaleCountField;
        private decimal SaleMoneyField;
        private int ShopIdField;
        private int StatusField;
        private int SzspbjField;
        private int TicketIdField;
        private string UnitField;
        private decimal VipPriceField;
        private int WgbjField;
        private bool isComboField;

        /// <summary>
        /// A public field rather than a property, so it has no compare-before-set. It starts null,
        /// and each child is itself a ProductInfo that can hold further children.
        /// </summary>
        public List<ProductInfo> subProductInfoList;

        /// <summary>
        /// decimal Equals ignores scale: if the field holds 1.0m, setting 1.00m is skipped, and the
        /// value still formats with one decimal place.
        /// </summary>
        public decimal BackDiscount
        {
            get
            {
                return this.BackDiscountField;
            }
            set
            {
                if ((this.BackDiscountField.Equals(value) != true))
                {
                    this.BackDiscountField = value;
   
                }
            }
        }

        /// <summary>
        /// ReferenceEquals checks identity: a different string instance with the same text is still
        /// assigned, while null over null is skipped.
        /// </summary>
        public string BarCode
        {
            get
            {
                return this.BarCodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.BarCodeField, value) != true))
                {
                    this.BarCodeField = value;
   
                }
            }
        }

        /// <summary>
        /// bool; setting the value it already holds leaves the field unchanged, so the guard has no
        /// visible effect.
        /// </summary>
        public bool CanDecimal
        {
            get
            {
                return this.CanDecimalField;
            }
            set
            {
                if ((this.CanDecimalField.Equals(value) != true))
                {
                    this.CanDecimalField = value;
   
                }
            }
        }

        /// <summary>
        /// decimal with the same scale rule as BackDiscount: setting 0.00m over 0m keeps 0m.
        /// </summary>
        public decimal ChangeDiscount
        {
            get
            {
                return this.ChangeDiscountField;
            }
            set
            {
                if ((this.ChangeDiscountField.Equals(value) != true))
                {
                    this.ChangeDiscountField = value;
    
                }
            }
        }

        /// <summary>
        /// Stored as a string; the identity check assigns any new instance, even one with equal
        /// text.
        /// </summary>
        public string ClassType
        {
            get
            {
                return this.ClassTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ClassTypeField, value) != true))
                {
                    this.ClassTypeField = value;
  
                }
            }
        }

        /// <summary>
        /// An empty string replaces null, because the two references differ.
        /// </summary>
        public string Code
        {
            get
            {
                return this.CodeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CodeField, value) != true))
                {
                    this.CodeField = value;

                }
            }
        }

        /// <summary>
        /// decimal, so fractional values are accepted; setting 5m when 5.0m is held keeps 5.0m.
        /// </summary>
        public decimal ContractId
        {
            get
            {
                return this.ContractIdField;
            }
            set
            {
                if ((this.ContractIdField.Equals(value) != true))
                {
                    this.ContractIdField = value;

                }
            }
        }

        /// <summary>
        /// bool that stays false until it is set.
        /// </summary>
        public bool CtrlNegSell
        {
            get
            {
                return this.CtrlNegSellField;
            }
            set
            {
                if ((this.CtrlNegSellField.Equals(value) != true))
                {
                    this.CtrlNegSellField = value;

                }
            }
        }

        /// <summary>
        /// Compared without regard to scale, so setting 2.50m over 2.5m keeps 2.5m.
        /// </summary>
        public decimal DecreaseDiscount
        {
            get
            {
                return this.DecreaseDiscountField;
            }
            set
            {
                if ((this.DecreaseDiscountField.Equals(value) != true))
                {
                    this.DecreaseDiscountField = value;
     
                }
            }
        }

        /// <summary>
        /// decimal with the same scale-insensitive compare; 0m and 0.0m count as equal.
        /// </summary>
        public decimal DecreasePreferential
        {
            get
            {
                return this.DecreasePreferentialField;
            }
            set
            {
                if ((this.DecreasePreferentialField.Equals(value) != true))
                {
                    this.DecreasePreferentialField = value;
   
                }
            }
        }

        /// <summary>
        /// Stored separately from FrontDiscount, BackDiscount, ChangeDiscount, DecreaseDiscount and
        /// MemberDiscount; no code here relates them to each other.
        /// </summary>
        public decimal Discount
        {
            get
            {
                return this.DiscountField;
            }
            set
            {
                if ((this.DiscountField.Equals(value) != true))
                {
                    this.DiscountField = value;
     
                }
            }
        }

        /// <summary>
        /// int, so the compare is exact and the guard only skips rewriting the same number.
        /// </summary>
        public int DiscountBillId
        {
            get
            {
                return this.DiscountBillIdField;
            }
            set
            {
                if ((this.DiscountBillIdField.Equals(value) != true))
                {
                    this.DiscountBillIdField = value;
         
                }
            }
        }

        /// <summary>
        /// int that stays 0 until it is set.
        /// </summary>
        public int DiscountBillInx
        {
            get
            {
                return this.DiscountBillInxField;
            }
            set
            {
                if ((this.DiscountBillInxField.Equals(value) != true))
                {
                    this.DiscountBillInxField = value;
          
                }
            }
        }

        /// <summary>
        /// double Equals treats NaN as equal to NaN and 0.0 as equal to -0.0, so setting -0.0 over
        /// 0.0 keeps 0.0.
        /// </summary>
        public double DiscountCount
        {
            get
            {
                return this.DiscountCountField;
            }
            set
            {
                if ((this.DiscountCountField.Equals(value) != true))
                {
                    this.DiscountCountField = value;

                }
            }
        }

        /// <summary>
        /// int with no range check; any value, negatives included, is stored.
        /// </summary>
        public int DiscountType
        {
            get
            {
                return this.DiscountTypeField;
            }
            set
            {
                if ((this.DiscountTypeField.Equals(value) != true))
                {
                    this.DiscountTypeField = value;
      
                }
            }
        }

        /// <summary>
        /// int with an exact compare.
        /// </summary>
        public int DmBillId
        {
            get
            {
                return this.DmBillIdField;
            }
            set
            {
                if ((this.DmBillIdField.Equals(value) != true))
                {
                    this.DmBillIdField = value;
    
                }
            }
        }

        /// <summary>
        /// decimal; when later values compare equal, the scale of the first stored value is kept.
        /// </summary>
        public decimal DmPrice
        {
            get
            {
                return this.DmPriceField;
            }
            set
            {
                if ((this.DmPriceField.Equals(value) != true))
                {
                    this.DmPriceField = value;
      
                }
            }
        }

        /// <summary>
        /// decimal; no code here ties it to BackDiscount or Discount.
        /// </summary>
        public decimal FrontDiscount
        {
            get
            {
                return this.FrontDiscountField;
            }
            set
            {
                if ((this.FrontDiscountField.Equals(value) != true))
                {
                    this.FrontDiscountField = value;
    
                }
            }
        }

        /// <summary>
        /// int with no validation; any value is stored as given.
        /// </summary>
        public int GoodsType
        {
            get
            {
                return this.GoodsTypeField;
            }
            set
            {
                if ((this.GoodsTypeField.Equals(value) != true))
                {
                    this.GoodsTypeField = value;
      
                }
            }
        }

        /// <summary>
        /// decimal with the same scale-insensitive compare as the other money values.
        /// </summary>
        public decimal GtspzkPrice
        {
            get
            {
                return this.GtspzkPriceField;
            }
            set
            {
                if ((this.GtspzkPriceField.Equals(value) != true))
                {
                    this.GtspzkPriceField = value;
 
                }
            }
        }

        /// <summary>
        /// int; its default 0 cannot be told apart from an explicitly stored 0.
        /// </summary>
        public int Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;

                }
            }
        }

        /// <summary>
        /// int with no bounds check; negative values are stored as given.
        /// </summary>
        public int Inx
        {
            get
            {
                return this.InxField;
            }
            set
            {
                if ((this.InxField.Equals(value) != true))
                {
                    this.InxField = value;

                }
            }
        }

        /// <summary>
        /// int with an exact compare.
        /// </summary>
        public int Logo
        {
            get
            {
                return this.LogoField;
            }
            set
            {
                if ((this.LogoField.Equals(value) != true))
                {
                    this.LogoField = value;
 
                }
            }
        }

        /// <summary>
        /// decimal; 0m and 0.000m compare equal, so the first scale stays.
        /// </summary>
        public decimal MemberDiscount
        {
            get
            {
                return this.MemberDiscountField;
            }
            set
            {
                if ((this.MemberDiscountField.Equals(value) != true))
                {
                    this.MemberDiscountField = value;

                }
            }
        }

        /// <summary>
        /// Nothing here checks it against Price, so Price can be set below it.
        /// </summary>
        public decimal MinPrice
        {
            get
            {
                return this.MinPriceField;
            }
            set
            {
                if ((this.MinPriceField.Equals(value) != true))
                {
                    this.MinPriceField = value;
         
                }
            }
        }

        /// <summary>
        /// A string compared by identity; assigning the same interned literal twice is skipped.
        /// </summary>
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
   
                }
            }
        }

        /// <summary>
        /// bool that stays false until it is set.
        /// </summary>
        public bool Packaged
        {
            get
            {
                return this.PackagedField;
            }
            set
            {
                if ((this.PackagedField.Equals(value) != true))
                {
                    this.PackagedField = value;
  
                }
            }
        }

        /// <summary>
        /// decimal with a scale-insensitive compare.
        /// </summary>
        public decimal PreferentialMoney
        {
            get
            {
                return this.PreferentialMoneyField;
            }
            set
            {
                if ((this.PreferentialMoneyField.Equals(value) != true))
                {
                    this.PreferentialMoneyField = value;
 
                }
            }
        }

        /// <summary>
        /// decimal; zero or negative values are stored without a check.
        /// </summary>
        public decimal Price
        {
            get
            {
                return this.PriceField;
            }
            set
            {
                if ((this.PriceField.Equals(value) != true))
                {
                    this.PriceField = value;
    
                }
            }
        }

        /// <summary>
        /// double, so fractional counts are possible; CanDecimal is stored separately and not
        /// enforced here.
        /// </summary>
        public double SaleCount
        {
            get
            {
                return this.SaleCountField;
            }
            set
            {
                if ((this.SaleCountField.Equals(value) != true))
                {
                    this.SaleCountField = value;
     
                }
            }
        }

        /// <summary>
        /// Not computed from Price and SaleCount; each of the three is set independently.
        /// </summary>
        public decimal SaleMoney
        {
            get
            {
                return this.SaleMoneyField;
            }
            set
            {
                if ((this.SaleMoneyField.Equals(value) != true))
                {
                    this.SaleMoneyField = value;

                }
            }
        }

        /// <summary>
        /// int here, while the ERP and POS request types hold shopId as a string.
        /// </summary>
        public int ShopId
        {
            get
            {
                return this.ShopIdField;
            }
            set
            {
                if ((this.ShopIdField.Equals(value) != true))
                {
                    this.ShopIdField = value;
   
                }
            }
        }

        /// <summary>
        /// int with no defined range in this class.
        /// </summary>
        public int Status
        {
            get
            {
                return this.StatusField;
            }
            set
            {
                if ((this.StatusField.Equals(value) != true))
                {
                    this.StatusField = value;
     
                }
            }
        }

        /// <summary>
        /// int with an exact compare.
        /// </summary>
        public int Szspbj
        {
            get
            {
                return this.SzspbjField;
            }
            set
            {
                if ((this.SzspbjField.Equals(value) != true))
                {
                    this.SzspbjField = value;
      
                }
            }
        }

        /// <summary>
        /// int that stays 0 until it is set.
        /// </summary>
        public int TicketId
        {
            get
            {
                return this.TicketIdField;
            }
            set
            {
                if ((this.TicketIdField.Equals(value) != true))
                {
                    this.TicketIdField = value;

                }
            }
        }

        /// <summary>
        /// A string compared by identity, like the other string properties.
        /// </summary>
        public string Unit
        {
            get
            {
                return this.UnitField;
            }
            set
            {
                if ((object.ReferenceEquals(this.UnitField, value) != true))
                {
                    this.UnitField = value;
 
                }
            }
        }

        /// <summary>
        /// decimal stored independently of Price.
        /// </summary>
        public decimal VipPrice
        {
            get
            {
                return this.VipPriceField;
            }
            set
            {
                if ((this.VipPriceField.Equals(value) != true))
                {
                    this.VipPriceField = value;
   
                }
            }
        }

        /// <summary>
        /// int with an exact compare.
        /// </summary>
        public int Wgbj
        {
            get
            {
                return this.WgbjField;
            }
            set
            {
                if ((this.WgbjField.Equals(value) != true))
                {
                    this.WgbjField = value;
    
                }
            }
        }

        /// <summary>
        /// bool that is set independently of subProductInfoList; no code here links the two.
        /// </summary>
        public bool isCombo
        {
            get
            {
                return this.isComboField;
            }
            set
            {
                if ((this.isComboField.Equals(value) != true))
                {
                    this.isComboField = value;

                }
            }
        }
    }
}
