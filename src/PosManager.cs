/*
 * Client for a remote POS service covering member lookup, goods lookup, preparing payment,
 * payments, committing a transaction, and coupon commit and cancel. Each call builds a request
 * object, sends it to a named endpoint through the base class's RequestPosService, and unwraps the
 * ResultBaseInfo envelope. Every public method clears the out parameter rMsg first. A non-empty
 * rMsg with a null result means a request failure or a retCode other than "00". The two
 * PrepareMakeOrder methods chain a member lookup into one of the prepare-pay calls, so their
 * parsed member data feeds the payment request.
 */
using System;
using System.ServiceModel;
using System.Collections.Generic;
using System.Web.Services.Description;
using System.Web;

using System.Configuration;

namespace Erplib
{
    /// <summary>
    /// The service address, credentials and version are held in inherited properties; every request
    /// method reads them through RequestPosService, so they must be set by a constructor before any
    /// call.
    /// </summary>
    public class PosManager:ManagerBasePos
    {
        /// <summary>
        /// Reads the base URL, AppId, AppKey and Version from appSettings. A missing key becomes an
        /// empty string rather than null.
        /// </summary>
        public PosManager()
        {
            // AppSettings yields null for an absent key, so each value is read twice: once for the
            // null test and once for the assignment.
            this.WebServiceBaseUrl = ConfigurationManager.AppSettings["PosServiceBaseUrl"] == null ? "" : ConfigurationManager.AppSettings["PosServiceBaseUrl"];
            this.AppId = ConfigurationManager.AppSettings["AppId"] == null ? "" : ConfigurationManager.AppSettings["AppId"];
            this.AppKey = ConfigurationManager.AppSettings["AppKey"] == null ? "" : ConfigurationManager.AppSettings["AppKey"];
            this.Version = ConfigurationManager.AppSettings["Version"] == null ? "" : ConfigurationManager.AppSettings["Version"];

            // A missing or empty Version falls back to "1.0"; for example, Version="" in config
            // ends up as "1.0".
            if (string.IsNullOrEmpty(this.Version))
            {
                this.Version = "1.0";
            }
        }

        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="baseUrl">接口访问地址</param>
        /// <param name="appid">appid</param>
        /// <param name="appkey">appkey</param>
        /// <param name="version">版本号</param>
        public PosManager(string baseUrl, string appid, string appkey, string version)
        {
            // Unlike the parameterless constructor, null arguments are stored as given. Only the
            // version gets a default.
            this.WebServiceBaseUrl = baseUrl;
            this.AppId = appid;
            this.AppKey = appkey;
            this.Version = version;

            // Null and empty are treated alike: both give "1.0".
            if (string.IsNullOrEmpty(this.Version))
            {
                this.Version = "1.0";
            }
        }

        /// <summary>
        /// 得到会员信息
        /// </summary>
        /// <returns>信息</returns>
        /// <param name="_vipno">会员卡号</param>
        /// <param name="_certifyType">验证方式：1卡号验证、2凭证验证</param>
        /// <param name="_sktno">收款机号</param>
        /// <param name="_fdbh">防重复码</param>
        public R_PosVipDetailInfo GetVipOneInfo(string _vipno, string _certifyType, string _sktno, string _fdbh,out string rMsg)
        {
            // Cleared up front so a successful call leaves the caller with an empty message.
            rMsg = string.Empty;
            R_PosVipDetailInfo  resultOne=null;
            
            string strUrl = "getvip";

            P_PosVipInfo paramDataInfo = new P_PosVipInfo
            {
                vipno = _vipno,
                certifyType = _certifyType,
                sktno = _sktno,
                fdbh = _fdbh,
            };

            // RequestPosService reports request-level problems through rMsg; the envelope's
            // retCode carries service-level errors.
            ResultBaseInfo<R_PosVipInfo> resultBase = base.RequestPosService<P_PosVipInfo, R_PosVipInfo>(strUrl, paramDataInfo, out rMsg);

            // A request-level error returns null at once and keeps the base class's message
            // unchanged.
            if (!string.IsNullOrEmpty(rMsg))
            {
                return resultOne;
            }

            // A null envelope with an empty rMsg falls through and returns null with no message. A
            // caller cannot tell this apart from "no member found".
            if (resultBase != null)
            {
                // "00" is the only code treated as success; any other code, including an empty
                // one, builds an error message.
                if (resultBase.retCode == "00")
                {
                    // Only the first entry of vipinfo is used. A null or empty array returns null
                    // with an empty rMsg.
                    if (resultBase.data.vipinfo!=null && resultBase.data.vipinfo.Length>0)
                    {
                        resultOne = resultBase.data.vipinfo[0];
                    }
                  
                }
                else
                {
                    // The message embeds both retCode and retMessage. PrepareMakeOrderNoDiscount
                    // later scans this text for a fixed phrase.
                    rMsg = "获取会员接口失败(" + resultBase.retCode + ")：" + resultBase.retMessage;
                }
            }

            return resultOne;
        }

        /// <summary>
        /// 得到一个商品信息
        /// </summary>
        /// <returns>商品</returns>
        /// <param name="_vipinfo">会员</param>
        /// <param name="_barcode">条码</param>
        /// <param name="_count">数量</param>
        /// <param name="_sktno">收款机号</param>
        /// <param name="_fdbh">防重复码</param>
        public R_PosGetGoodsDetailInfo GetGoodsInfo(P_PosGetGoods_VipInfo _vipinfo, string _barcode, string _count, string _sktno, string _fdbh, out string rMsg)
        {
            rMsg = string.Empty;
                    
            // Endpoint name appended to the configured base URL by the base request logic.
            string strUrl = "getgoods";
            R_PosGetGoodsDetailInfo resultOne = null;
            
            P_PosGetGoodsInfo paramDataInfo = new P_PosGetGoodsInfo
            {
                vipinfo = _vipinfo,
                barCode = _barcode,
                count = _count,
                sktno = _sktno,
                fdbh = _fdbh,
            };


            // Same envelope handling as GetVipOneInfo. The goods object is returned directly, so
            // it may be null even when retCode is "00".
            ResultBaseInfo<R_PosGetGoodsInfo> resultBase = base.RequestPosService<P_PosGetGoodsInfo, R_PosGetGoodsInfo>(strUrl, paramDataInfo, out rMsg);

            if (!string.IsNullOrEmpty(rMsg))
            {
                return resultOne;
            }

            if (resultBase != null)
            {
                if (resultBase.retCode == "00")
                {
                    // On success data is dereferenced without a null test, so a "00" reply with no
                    // data throws here.
                    resultOne = resultBase.data.goods;
                }
                else
                {
                    rMsg = "获取商品接口失败(" + resultBase.retCode + ")：" + resultBase.retMessage;
                }
            }

            return resultOne;
        }

        //获取商品列表
        public R_PosGetGoodsListInfo GetGoodsListInfo(List<P_PosGetGoodsListItemInfo> _goodsList, P_PosGetGoodsListVipInfo _vipinfo, string _skydm, string _sktno, string _fdbh, out string rMsg)
        {
            rMsg = string.Empty;

            // Returns the whole data object, not a single item, for the list of goods sent in.
            string strUrl = "goodsinfo_online";
            R_PosGetGoodsListInfo retData = null;

            P_PosGetGoodsListInfo paramDataInfo = new P_PosGetGoodsListInfo
            {
                goodsList = _goodsList,
                vipinfo = _vipinfo,
                skydm = _skydm,
                sktno = _sktno,
                fdbh = _fdbh,
            };


            ResultBaseInfo<R_PosGetGoodsListInfo> resultBase = base.RequestPosService<P_PosGetGoodsListInfo, R_PosGetGoodsListInfo>(strUrl, paramDataInfo, out rMsg);

            if (!string.IsNullOrEmpty(rMsg))
            {
                return retData;
            }

            if (resultBase != null)
            {
                if (resultBase.retCode == "00")
                {
                    // The whole data object is returned as is, with no check on its contents.
                    retData = resultBase.data;
                }
                else
                {
                    rMsg = "准备付款接口失败(" + resultBase.retCode + ")：" + resultBase.retMessage;
                }
            }

            return retData;
        }

        /// <summary>
        /// 保存准备付款
        /// </summary>
        /// <param name="_vipinfo">会员信息</param>
        /// <param name="_goodsList">商品信息</param>
        /// <param name="_skydm">收银员代码</param>
        /// <param name="_sktno">收款机号</param>
        /// <param name="_fdbh">防重复码</param>
        /// <param name="jylx">交易类型-传1</param>
        /// <param name="OriginalBillId">原单据号-退单使用</param>
        /// <param name="OriginalPosId">原收款机-退单使用</param>
        public R_PosPreparePayInfo SavePreparePayMoney(List<P_PosPreparePayGoodsInfo> _goodsList, P_PosPreparePayVipInfo _vipinfo, string _skydm, string _sktno, string _fdbh, int jylx,int online_jlbh,int OriginalBillId, string OriginalPosId, out string rMsg)
        {
            rMsg = string.Empty;
            // Endpoint for preparing payment with the service's own discount calculation.
            // PrepareMakeOrder reaches the service through this method.
            string strUrl = "preparepaymoney_onlie";
            R_PosPreparePayInfo retData = null;

            P_PosPreparePayInfo paramDataInfo = new P_PosPreparePayInfo
            {
                goodsList = _goodsList,
                vipinfo = _vipinfo,
                skydm = _skydm,
                sktno = _sktno,
                fdbh = _fdbh,
                jylx = jylx,
                online_jlbh = online_jlbh
            };
            
            // -1 acts as a sentinel for "not a return": the original bill fields keep their
            // defaults. Any other value, even 0, is sent together with OriginalPosId.
            if (OriginalBillId != -1)
            {
                paramDataInfo.OriginalBillId = OriginalBillId;
                paramDataInfo.OriginalPosId = OriginalPosId;
            }

            // rMsg is overwritten by the base call, so the clearing above matters only if the base
            // leaves it untouched.
            ResultBaseInfo<R_PosPreparePayInfo> resultBase = base.RequestPosService<P_PosPreparePayInfo, R_PosPreparePayInfo>(strUrl, paramDataInfo, out rMsg);

            if (!string.IsNullOrEmpty(rMsg))
            {
                return retData;
            }

            if (resultBase != null)
            {
                if (resultBase.retCode == "00")
                {
                    retData = resultBase.data;
                }
                else
                {
                    rMsg = "准备付款接口失败(" + resultBase.retCode + ")：" + resultBase.retMessage;
                }
            }

            return retData;
          
        }
        /// <summary>
        /// 保存准备付款 - 没有优惠计算
        /// </summary>
        /// <param name="_vipinfo">会员信息</param>
        /// <param name="_goodsList">商品信息</param>
        /// <param name="_skydm">收银员代码</param>
        /// <param name="_sktno">收款机号</param>
        /// <param name="_fdbh">防重复码</param>
        /// <param name="jylx">交易类型-传1</param>
        /// <param name="OriginalBillId">原单据号-退单使用</param>
        public R_PosPreparePayInfo SavePreparePayMoneyNoDiscount(List<P_PosPreparePayGoodsInfo> _goodsList, P_PosPreparePayVipInfo _vipinfo, string _skydm, string _sktno, string _fdbh, int jylx, int online_jlbh, int OriginalBillId, out string rMsg)
        {
            rMsg = string.Empty;
            // Uses a different endpoint from SavePreparePayMoney. PrepareMakeOrderNoDiscount
            // reaches the service through this method.
            string strUrl = "paymoney_online";
            R_PosPreparePayInfo retData = null;

            // OriginalBillId is always sent here, with no -1 check and no OriginalPosId.
            P_PosPreparePayInfo paramDataInfo = new P_PosPreparePayInfo
            {
                goodsList = _goodsList,
                vipinfo = _vipinfo,
                skydm = _skydm,
                sktno= _sktno,
                fdbh =_fdbh,
                jylx = jylx,
                online_jlbh=online_jlbh,
                OriginalBillId= OriginalBillId

            };

            ResultBaseInfo<R_PosPreparePayInfo> resultBase = base.RequestPosService<P_PosPreparePayInfo, R_PosPreparePayInfo>(strUrl, paramDataInfo, out rMsg);

            if (!string.IsNullOrEmpty(rMsg))
            {
                return retData;
            }

            if (resultBase != null)
            {
                if (resultBase.retCode == "00")
                {
                    retData = resultBase.data;
                }
                else
                {
                    rMsg = "准备付款接口失败(" + resultBase.retCode + ")：" + resultBase.retMessage;
                }
            }

            return retData;
          
        }
        /// <summary>
        /// 付款
        /// </summary>
        public R_PosPaymentsInfo SavePayments(P_PosPaymentsInfo paramDataInfo, out string rMsg)
        {
            rMsg = string.Empty;
            // The caller builds the whole payment request; this method only sends it and unwraps
            // the reply.
            string strUrl = "payments_online";
            R_PosPaymentsInfo retData = null;
            
            // Same pattern as the other calls: a request error returns null, and a non-"00" code
            // sets a message that includes the code.
            ResultBaseInfo<R_PosPaymentsInfo> resultBase = base.RequestPosService<P_PosPaymentsInfo, R_PosPaymentsInfo>(strUrl, paramDataInfo, out rMsg);

            if (!string.IsNullOrEmpty(rMsg))
            {
                return retData;
            }

            if (resultBase != null)
            {
                if (resultBase.retCode == "00")
                {
                    retData = resultBase.data;
                }
                else
                {
                    rMsg = "付款接口失败(" + resultBase.retCode + ")：" + resultBase.retMessage;
                }
            }

            return retData;
        }

        /// <summary>
        /// Sends the record number with cashier, register and anti-duplicate code to the commit
        /// endpoint. The reply data is returned on "00".
        /// </summary>
        public R_PosCommitTransactionInfo SaveCommitTransaction(string _jlbh, string _skydm, string _sktno, string _fdbh,  out string rMsg)
        {
            rMsg = string.Empty;
            string strUrl = "committransaction";
            R_PosCommitTransactionInfo retData = null;

            P_PosCommitTransactionInfo paramDataInfo = new P_PosCommitTransactionInfo
            {
                jlbh=_jlbh,
                skydm=_skydm,
                sktno=_sktno,
                fdbh=_fdbh
            };

            ResultBaseInfo<R_PosCommitTransactionInfo> resultBase = base.RequestPosService<P_PosCommitTransactionInfo, R_PosCommitTransactionInfo>(strUrl, paramDataInfo, out rMsg);

            if (!string.IsNullOrEmpty(rMsg))
            {
                return retData;
            }

            if (resultBase != null)
            {
                if (resultBase.retCode == "00")
                {
                    retData = resultBase.data;
                }
                else
                {
                    rMsg = "提交保存接口失败(" + resultBase.retCode + ")：" + resultBase.retMessage;
                }
            }

            return retData;
          
        }


        #region 打平台的接口
        /// <summary>
        /// Looks up the member, turns the reply into prepare-pay member data, validates the numeric
        /// strings, then calls SavePreparePayMoney. olderpjlbh and _oldsktno are passed through as
        /// the original bill fields, with -1 meaning none.
        /// </summary>
        public R_PosPreparePayInfo PrepareMakeOrder(
            string _vipno,string _certifyType,
            string _skydm, string _sktno, string _fdbh, 
            string jylx, string online_jlbh, 
            List<P_PosPreparePayGoodsInfo> _goodsList,int olderpjlbh,string _oldsktno,
            out string rMsg)
        {
            R_PosPreparePayInfo retData = null;

            // The lookup runs before the string checks, so it is made even when jylx or
            // online_jlbh later prove invalid.
            R_PosVipDetailInfo  resultOne=GetVipOneInfo(_vipno, _certifyType, _sktno, _fdbh, out rMsg);

            // Any lookup error is discarded. An unknown or failed member then continues with a
            // null paramVip instead of stopping the order.
            if (!string.IsNullOrEmpty(rMsg))
            { rMsg = string.Empty; }

            P_PosPreparePayVipInfo paramVip=null;

            if (resultOne != null)
            {
                // typeId and preferentialMode go through int.Parse, so a null or non-numeric value
                // throws out of this method. The other three fields map empty to 0; for example,
                // validCent "12.5" becomes 12.5 and maxSaleMoney "" becomes 0.
                paramVip = new P_PosPreparePayVipInfo 
                { id = resultOne.id, 
                    number = resultOne.number, 
                    typeId = int.Parse(resultOne.typeId), 
                    preferentialMode = int.Parse(resultOne.preferentialMode), 
                    validCent = string.IsNullOrEmpty(resultOne.validCent) ? 0 : double.Parse(resultOne.validCent), 
                    maxSaleMoney = string.IsNullOrEmpty(resultOne.maxSaleMoney) ? 0 : int.Parse(resultOne.maxSaleMoney), 
                    saleMoney = string.IsNullOrEmpty(resultOne.saleMoney) ? 0 : int.Parse(resultOne.saleMoney) };
            }

            int jylx_number = 0;
            int online_jlbh_number = 0;

            // Non-numeric jylx returns null with a format message; the payment service is not
            // called.
            if (!int.TryParse(jylx, out jylx_number))
            {
                rMsg = "渠道类型数据格式无效";
                return retData;
            }

            if (!int.TryParse(online_jlbh, out online_jlbh_number))
            {
                rMsg = "线上订单号格式无效";
                return retData;
            }

            // The result and rMsg come straight from SavePreparePayMoney, including its
            // null-on-failure behaviour.
            retData = SavePreparePayMoney(_goodsList,paramVip, _skydm, _sktno, _fdbh,
                jylx_number, online_jlbh_number, olderpjlbh, _oldsktno, out rMsg);

            return retData;
     
        }
        /// <summary>
        /// 没有优惠计算 - 只获取会员信息 GetVipOneInfo
        /// </summary>
        /// <param name="_vipno">会员卡号</param>
        /// <param name="_certifyType">验证方式</param>
        /// <param name="_skydm">收银员代码</param>
        /// <param name="_sktno">收款机号</param>
        /// <param name="_fdbh">防重复码</param>
        /// <param name="jylx">交易类型</param>
        /// <param name="online_jlbh">线上单号</param>
        /// <param name="oldonline_jlbh">原线上订单号</param>
        /// <param name="_goodsList">商品列表</param>
        /// <param name="rMsg">错误信息</param>
        /// <returns></returns>
        public R_PosPreparePayInfo PrepareMakeOrderNoDiscount(
            string _vipno, string _certifyType,
            string _skydm, string _sktno, string _fdbh,
            string jylx, string online_jlbh, string oldonline_jlbh,
            List<P_PosPreparePayGoodsInfo> _goodsList,
            out string rMsg)
        {
            // Like PrepareMakeOrder, but calls SavePreparePayMoneyNoDiscount. It also replaces a
            // missing member with a fixed placeholder when the lookup message contains a set
            // phrase.
            R_PosPreparePayInfo retData = null;

            // rMsg is kept for now: the else branch below inspects it before it is cleared.
            R_PosVipDetailInfo resultOne = GetVipOneInfo(_vipno, _certifyType, _sktno, _fdbh, out rMsg);
            P_PosPreparePayVipInfo paramVip = null;

            if (resultOne != null)
            {
                // Same parsing as in PrepareMakeOrder: typeId and preferentialMode throw on
                // non-numeric text, and the money fields map empty to 0.
                paramVip = new P_PosPreparePayVipInfo
                {
                    id = resultOne.id,
                    number = resultOne.number,
                    typeId = int.Parse(resultOne.typeId),
                    preferentialMode = int.Parse(resultOne.preferentialMode),
                    validCent = string.IsNullOrEmpty(resultOne.validCent) ? 0 : double.Parse(resultOne.validCent),
                    maxSaleMoney = string.IsNullOrEmpty(resultOne.maxSaleMoney) ? 0 : int.Parse(resultOne.maxSaleMoney),
                    saleMoney = string.IsNullOrEmpty(resultOne.saleMoney) ? 0 : int.Parse(resultOne.saleMoney)
                };
                
            }
            else
            {
                //用户为空
                System.Text.RegularExpressions.Regex regNotExits=new System.Text.RegularExpressions.Regex("会员卡不存在");
                // The pattern has no special characters, so IsMatch is a plain substring test on
                // the lookup message. On a match a placeholder member is sent: id "0", number "1",
                // typeId 1, preferentialMode 1. Any other failure leaves paramVip null.
                if (regNotExits.IsMatch(rMsg))
	            {
                    paramVip = new P_PosPreparePayVipInfo
                    {
                        id = "0"
                        ,number = "1"
                        , typeId = 1
                        , preferentialMode = 1
                    };
	            }
           
            }

            // Cleared after the placeholder decision so lookup failures never stop the order.
            if (!string.IsNullOrEmpty(rMsg))
            { rMsg = string.Empty; }

            
            int jylx_number = 0;
            int online_jlbh_number = 0;
            int oldonline_jlbh_number = 0;

            if (!int.TryParse(jylx, out jylx_number))
            {
                rMsg = "渠道类型数据格式无效";
                return retData;
            }

            if (!int.TryParse(online_jlbh, out online_jlbh_number))
            {
                rMsg = "线上订单号格式无效";
                return retData;
            }
            // oldonline_jlbh must also be numeric. When there is no original order, the caller
            // still has to pass a number such as "0".
            if (!int.TryParse(oldonline_jlbh, out oldonline_jlbh_number))
            {
                rMsg = "线上退单原单号格式无效";
                return retData;
            }

            // oldonline_jlbh_number is passed as OriginalBillId, and SavePreparePayMoneyNoDiscount
            // always sends it.
            retData = SavePreparePayMoneyNoDiscount(_goodsList, paramVip, _skydm, _sktno, _fdbh,jylx_number, online_jlbh_number, oldonline_jlbh_number,  out rMsg);

            return retData;

        }

        #endregion

        #region 券接口
        /// <summary>
        /// Sends a caller-built coupon request to one endpoint that both prepares and commits.
        /// Error handling is the same as in the payment methods.
        /// </summary>
        public R_PosCouponCommit PosCouponCommit(P_PosCouponCommit paramDataInfo, out string rMsg)
        {
            rMsg = string.Empty;
            string strUrl = "prepareandcommitcoupon"; 
            R_PosCouponCommit retData = null;

            ResultBaseInfo<R_PosCouponCommit> resultBase = base.RequestPosService<P_PosCouponCommit, R_PosCouponCommit>(strUrl, paramDataInfo, out rMsg);

            if (!string.IsNullOrEmpty(rMsg))
            {
                return retData;
            }

            if (resultBase != null)
            {
                if (resultBase.retCode == "00")
                {
                    retData = resultBase.data;
                }
                else
                {
                    rMsg = "券提交接口失败(" + resultBase.retCode + ")：" + resultBase.retMessage;
                }
            }

            return retData;

        }

        /// <summary>
        /// Cancels coupons through the cancel endpoint and unwraps the reply like the other calls.
        /// </summary>
        public R_PosCouponCancel PosCouponCancel(P_PosCouponCancel paramDataInfo, out string rMsg)
        {
            rMsg = string.Empty;
            string strUrl = "cancelcoupon";
            R_PosCouponCancel retData = null;

            ResultBaseInfo<R_PosCouponCancel> resultBase = base.RequestPosService<P_PosCouponCancel, R_PosCouponCancel>(strUrl, paramDataInfo, out rMsg);

            if (!string.IsNullOrEmpty(rMsg))
            {
                return retData;
            }

            if (resultBase != null)
            {
                if (resultBase.retCode == "00")
                {
                    retData = resultBase.data;
                    // A "00" reply with no data still returns a new empty object. Callers can then
                    // treat any non-null result as success.
                    if (retData==null)
                        retData =new R_PosCouponCancel();
                }
                else
                {
                    rMsg = "券取消接口失败(" + resultBase.retCode + ")：" + resultBase.retMessage;
                }
            }

            return retData;

        }
        #endregion
    }
}
