/*
 * Handles the detail rows stored in TMRDTLM, each linked by TM_NO to a TMRHDTM header. It checks
 * the codes that were entered and puts them in stored form, fills in defaults, runs list searches,
 * steps through rows one at a time, and adds, updates and deletes rows. Initialize must run after
 * the inherited Trans, ZZLiveBlock and ZZLOGON_ID are set and before any other method, because it
 * passes those values to the helper objects. Problems are reported by adding LogisticException
 * entries to the entity's Exceptions and returning that same entity, not by throwing. All lookups
 * share the objRetrieveEntity, objCondition and objEntityContainer fields, and each one sets
 * _DataPermission.TABLE_NAME again before adding its filter. After a row is read or written, the
 * entity is filled out from its header, from the item table PARTBLM and from the STKRTBM row that
 * holds STK_QTY.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using Dot.StreamObject;
using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
//案件性質: INITIAL, XPANDD.
//UID08032B	內部調撥－庫存調整
//UID08032BM.cs <== UID08032BE.cs

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Inherits from BLogic, which supplies the Trans, ZZLiveBlock and ZZLOGON_ID members used
    /// throughout. This class does not declare them. Every public method receives a UID08032BE,
    /// changes it in place and returns the same instance.
    /// </summary>
    public class UID08032BM : BLogic
    {
        /// <summary>
        /// 程式名稱
        /// </summary>
        private const string ZFILE_NAME = "UID08032BM";
        /// <summary>
        /// MUKI版別
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// 主檔Entity
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        /// <summary>
        /// 主檔Entity
        /// </summary>
        private List<EntityObject> objEntityContainer;
        /// <summary>
        /// 主檔查詢條件所用的類別實體.
        /// </summary>
        private Condition objCondition;
        /// <summary>
        /// 預設值所用的類別實體.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// 資料權限處理.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// 文件權限處理.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// 系統預設.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// 型態轉換.
        /// </summary>
        private XConvert _Convert = new XConvert();
        /// <summary>
        /// 共用建構式.
        /// </summary>
        public UID08032BM()
        {
            // ZZDefault keys its getDefault lookups by this code. It is set once here, so it is in
            // place before Default runs.
            objDefault.UID_CODE = "UID08032B";
        }
        /// <summary>
        /// 共用初始化配置.
        /// </summary>
        public void Initialize()
        {
            // Copies the shared block, transaction and logon id into each helper. Until this
            // method has run, the helpers have no transaction to query through. If Trans is
            // replaced later, Initialize must run again for the helpers to use the new one.
            objDefault.ZZLiveBlock = ZZLiveBlock;
            objDefault.Trans = Trans;
            objDefault.ZZLOGON_ID = ZZLOGON_ID;

            // _Convert only needs the block and the transaction. It turns the audit DateTime
            // values into the strings stored in UZADD_DATE and UZCHG_DATE.
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;

            // Computes data access rights for the detail table TMRDTLM. Later lookups change
            // TABLE_NAME to other tables, so AddNew sets it back to TMRDTLM and calls
            // DataAccessRight again before it reads ACCESS_AUTH.
            _DataPermission.ZZLiveBlock = ZZLiveBlock;
            _DataPermission.Trans = Trans;
            _DataPermission.TABLE_NAME = "TMRDTLM";
            _DataPermission.ZZLOGON_ID = ZZLOGON_ID;
            _DataPermission.DataAccessRight();

            // _DocsPermission is not given the logon id here. Every AccessRight call passes
            // ZZLOGON_ID together with the screen code and the action name (ACCESS, ADDNEW, UPDATE
            // or DELETE).
            _DocsPermission.ZZLiveBlock = ZZLiveBlock;
            _DocsPermission.Trans = Trans;

            // _Setting is read only by Retrieves, which takes the ZZOrderByAsc sort direction from
            // it.
            _Setting.ZZLOGON_ID = ZZLOGON_ID;
            _Setting.Trans = Trans;
        }//共用初始化配置.

        /// <summary>
        /// 驗證傳入參數 ID值 是否 正確性(存在實體等檢查)
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID08032BE Verify(UID08032BE _Entity)
        {
            // TM_DT is trimmed in place, so AddNew and Update carry on with the trimmed key. The
            // required-field checks and lookups that follow all add their exceptions without
            // stopping early, so a single call reports every problem at once.
            _Entity.TM_DT = _Entity.TM_DT.Trim();

            //主檔資料
            if (Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                // A required field that is missing gets a DataMiss entry with an empty detail
                // value. For example, if both ITEM_NO and REFX_NO are empty, the method returns
                // with two DataMiss exceptions, plus any raised by the lookups below.
                _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataMiss", ""));
            }
            // TRANS_QTY counts as missing when Util.IsNullOrEmpty is true for it. No range or sign
            // check is made on the quantity here.
            if (Util.IsNullOrEmpty(_Entity.TRANS_QTY))
            {
                _Entity.Exceptions.Add(new LogisticException("TRANS_QTY", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.REFX_NO))
            {
                _Entity.Exceptions.Add(new LogisticException("REFX_NO", "DataMiss", ""));
            }

            //關聯檔案
            if (!Util.IsNullOrEmpty(_Entity.TM_NO))
            {
                // Each reference lookup follows the same pattern. It asks for at most one row (Top
                // = 1) and filters on the entered code and on the data-permission rule for that
                // table. If no row comes back, or the row is not Verified, the result is DataNotFd
                // carrying the entered value. If a verified row comes back, the stored code is
                // written back over the input.
                objRetrieveEntity = new CriteriaRetrieve(typeof(TMRHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("TM_NO", _Entity.TM_NO);
                // TABLE_NAME must be set before AccessCondition, because the permission filter is
                // built for the table named at that moment. Leaving the previous value would
                // filter this header query with another table's rule.
                _DataPermission.TABLE_NAME = "TMRHDTM";
                    _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                // An empty result covers both a header that does not exist and one the permission
                // filter hides. The caller sees the same DataNotFd for both.
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("TM_NO", "DataNotFd", _Entity.TM_NO));
                }
                else
                {
                    if (objEntityContainer[0].Verified)
                    {
                        _Entity.TM_NO = ((TMRHDTMEntity)objEntityContainer[0]).TM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("TM_NO", "DataNotFd", _Entity.TM_NO));
                    }
                }
            }//調撥單號(TM_NO)
            // ITEM_NO is checked against PARTBLM only when it is present. A missing item has
            // already been reported as DataMiss above, so it gets no second, DataNotFd, entry.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    if (objEntityContainer[0].Verified)
                    {
                        _Entity.ITEM_NO = ((PARTBLMEntity)objEntityContainer[0]).ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }//料件(ITEM_NO)
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                }
                else
                {
                    if (objEntityContainer[0].Verified)
                    {
                        _Entity.ITEM_NO = ((PARTBLMEntity)objEntityContainer[0]).ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO", "DataNotFd", _Entity.ITEM_NO));
                    }
                }
            }//料件(ITEM_NO)
            // UOM_CODE is optional here. It is validated against UOMTBLM only when it is given,
            // and an empty unit passes with no exception.
            if (!Util.IsNullOrEmpty(_Entity.UOM_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(UOMTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("UOM_CODE", _Entity.UOM_CODE);
                _DataPermission.TABLE_NAME = "UOMTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
                }
                else
                {
                    if (objEntityContainer[0].Verified)
                    {
                        _Entity.UOM_CODE = ((UOMTBLMEntity)objEntityContainer[0]).UOM_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("UOM_CODE", "DataNotFd", _Entity.UOM_CODE));
                    }
                }
            }//單位(UOM_CODE)
            // The location in TRANS_UDFX1 is matched together with WH_CODE, so a LOC_CODE is
            // accepted only under the entity's own warehouse code. For example, "A1" with WH_CODE
            // "W1" passes only if WHLOCTM has the pair (W1, A1). On a match, both stored codes are
            // copied back.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_UDFX1))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(WHLOCTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("LOC_CODE", _Entity.TRANS_UDFX1);
                objCondition.Equals("WH_CODE", _Entity.WH_CODE);
                _DataPermission.TABLE_NAME = "WHLOCTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX1", "DataNotFd", _Entity.TRANS_UDFX1));
                }
                else
                {
                    if (objEntityContainer[0].Verified)
                    {
                        _Entity.TRANS_UDFX1 = ((WHLOCTMEntity)objEntityContainer[0]).LOC_CODE;
                        _Entity.WH_CODE = ((WHLOCTMEntity)objEntityContainer[0]).WH_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX1", "DataNotFd", _Entity.TRANS_UDFX1));
                    }
                }
            }//庫位(TRANS_UDFX1)
            // This is the same paired check for the second location: TRANS_UDFN1 is matched with
            // WH_REFX, not WH_CODE, and both stored values are copied back on success.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_UDFN1))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(WHLOCTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("LOC_CODE", _Entity.TRANS_UDFN1);
                objCondition.Equals("WH_CODE", _Entity.WH_REFX);
                _DataPermission.TABLE_NAME = "WHLOCTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("TRANS_UDFN1", "DataNotFd", _Entity.TRANS_UDFN1));
                }
                else
                {
                    if (objEntityContainer[0].Verified)
                    {
                        _Entity.TRANS_UDFN1 = ((WHLOCTMEntity)objEntityContainer[0]).LOC_CODE;
                        _Entity.WH_REFX = ((WHLOCTMEntity)objEntityContainer[0]).WH_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("TRANS_UDFN1", "DataNotFd", _Entity.TRANS_UDFN1));
                    }
                }
            }//庫位(TRANS_UDFN1)
            // TRANS_UDFX3 is checked against the COLOR_CODE column of COLORTM, and the stored code
            // replaces the input when it is found.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_UDFX3))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(COLORTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("COLOR_CODE", _Entity.TRANS_UDFX3);
                _DataPermission.TABLE_NAME = "COLORTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX3", "DataNotFd", _Entity.TRANS_UDFX3));
                }
                else
                {
                    if (objEntityContainer[0].Verified)
                    {
                        _Entity.TRANS_UDFX3 = ((COLORTMEntity)objEntityContainer[0]).COLOR_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX3", "DataNotFd", _Entity.TRANS_UDFX3));
                    }
                }
            }//顏色(TRANS_UDFX3)
            // TRANS_UDFX4 is checked against the SIZE_CODE column of SIZECDM. Later, Retrieves,
            // AddNew and Update use a non-empty TRANS_UDFX4 to decide whether to look up STK_QTY.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_UDFX4))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(SIZECDMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("SIZE_CODE", _Entity.TRANS_UDFX4);
                _DataPermission.TABLE_NAME = "SIZECDM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX4", "DataNotFd", _Entity.TRANS_UDFX4));
                }
                else
                {
                    if (objEntityContainer[0].Verified)
                    {
                        _Entity.TRANS_UDFX4 = ((SIZECDMEntity)objEntityContainer[0]).SIZE_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("TRANS_UDFX4", "DataNotFd", _Entity.TRANS_UDFX4));
                    }
                }
            }//尺寸(TRANS_UDFX4)


            // The same instance is returned. Callers such as AddNew and Update decide whether to
            // go on by checking Exceptions.Count.
            return _Entity;
        }
        /// <summary>
        /// 驗證傳入參數 ID值 是否 正確性(存在實體等檢查)
        /// </summary>
        /// <param name="_Entitys"></param>
        /// <returns></returns>
        public List<UID08032BE> Verify(List<UID08032BE> _Entitys)
        {
            // Builds a new list in the input order. Each element is the same instance the
            // single-entity Verify changed. An empty input gives an empty list, and a null list
            // throws when foreach starts.
            List<UID08032BE> _Entities = new List<UID08032BE>();
            foreach (UID08032BE _Entity in _Entitys)
            {
                _Entities.Add(Verify(_Entity));
            }
            return _Entities;
        }
        /// <summary>
        /// 預設傳入參數 ID值.
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID08032BE Default(UID08032BE _Entity)
        {
            // Every editable field is passed through objDefault.getDefault under its own name,
            // along with its current value. TM_NO is not passed, so the caller's header number
            // reaches the header lookup below unchanged.
            _Entity.TM_DT = objDefault.getDefault("TM_DT", _Entity.TM_DT);
            _Entity.SERIAL_NO = objDefault.getDefault("SERIAL_NO", _Entity.SERIAL_NO);
            _Entity.TRANS_CODE = objDefault.getDefault("TRANS_CODE", _Entity.TRANS_CODE);
            _Entity.TRANS_DATE = objDefault.getDefault("TRANS_DATE", _Entity.TRANS_DATE);
            _Entity.ITEM_NO = objDefault.getDefault("ITEM_NO", _Entity.ITEM_NO);
            _Entity.ITEM_NAME01 = objDefault.getDefault("ITEM_NAME01", _Entity.ITEM_NAME01);
            _Entity.UOM_CODE = objDefault.getDefault("UOM_CODE", _Entity.UOM_CODE);
            _Entity.ITEM_NAME02 = objDefault.getDefault("ITEM_NAME02", _Entity.ITEM_NAME02);
            _Entity.WH_CODE = objDefault.getDefault("WH_CODE", _Entity.WH_CODE);
            _Entity.TRANS_UDFX1 = objDefault.getDefault("TRANS_UDFX1", _Entity.TRANS_UDFX1);
            _Entity.STK_QTY = objDefault.getDefault("STK_QTY", _Entity.STK_QTY);
            _Entity.WH_REFX = objDefault.getDefault("WH_REFX", _Entity.WH_REFX);
            _Entity.TRANS_UDFN1 = objDefault.getDefault("TRANS_UDFN1", _Entity.TRANS_UDFN1);
            _Entity.STK_QTY_TO = objDefault.getDefault("STK_QTY_TO", _Entity.STK_QTY_TO);
            _Entity.TRANS_UDFX3 = objDefault.getDefault("TRANS_UDFX3", _Entity.TRANS_UDFX3);
            _Entity.TRANS_UDFX4 = objDefault.getDefault("TRANS_UDFX4", _Entity.TRANS_UDFX4);
            _Entity.TRANS_QTY = objDefault.getDefault("TRANS_QTY", _Entity.TRANS_QTY);
            _Entity.REFX_NO = objDefault.getDefault("REFX_NO", _Entity.REFX_NO);
            _Entity.TRANS_RMK = objDefault.getDefault("TRANS_RMK", _Entity.TRANS_RMK);

            // A verified header replaces REFX_NO, TRANS_CODE, TRANS_DATE, WH_CODE and WH_REFX,
            // overriding whatever getDefault produced for them. A header that is missing or
            // unverified is ignored without an exception, because Default never reports errors.
            ZZTrace.Debug(ZFILE_NAME, "_Entity.TM_NO=" + _Entity.TM_NO);
            if (!Util.IsNullOrEmpty(_Entity.TM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(TMRHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("TM_NO", _Entity.TM_NO);
                _DataPermission.TABLE_NAME = "TMRHDTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "TMRHDTM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    TMRHDTMEntity dtlEntity = ((TMRHDTMEntity)objEntityContainer[0]);
                    if (dtlEntity.Verified)
                    {
                        _Entity.TM_NO = dtlEntity.TM_NO;//修改VERIFY回傳值
                        _Entity.REFX_NO = dtlEntity.REFX_NO;
                        _Entity.TRANS_CODE = dtlEntity.TRANS_CODE;
                        _Entity.TRANS_DATE = dtlEntity.TRANS_DATE;
                        _Entity.WH_CODE = dtlEntity.WH_CODE;
                        _Entity.WH_REFX = dtlEntity.WH_REFX;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }//調撥單號(TM_NO)
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            // This runs after the header step and fills the item names and UOM_CODE from PARTBLM.
            // The unit therefore follows the item, even if a default was set for UOM_CODE above.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity dtlEntity = ((PARTBLMEntity)objEntityContainer[0]);
                    if (dtlEntity.Verified)
                    {
                        _Entity.ITEM_NO = dtlEntity.ITEM_NO;//修改VERIFY回傳值
                        _Entity.ITEM_NAME01 = dtlEntity.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = dtlEntity.ITEM_NAME02;
                        _Entity.UOM_CODE = dtlEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }//料件(ITEM_NO)

            // Default adds no exceptions, so the caller gets the entity back with whatever values
            // could be filled in.
            return _Entity;
        }
        /// <summary>
        /// 預設傳入參數 ID值.
        /// </summary>
        /// <param name="_Entitys"></param>
        /// <returns></returns>
        public List<UID08032BE> Default(List<UID08032BE> _Entitys)
        {
            // Applies Default to each entity and returns them in a new list in the input order. An
            // empty input gives an empty list.
            List<UID08032BE> _Entities = new List<UID08032BE>();
            foreach (UID08032BE _Entity in _Entitys)
            {
                _Entities.Add(Default(_Entity));
            }
            return _Entities;
        }
        /// <summary>
        /// 執行查詢(單一資料)
        /// </summary>
        /// <param name="objEventArgs"></param>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID08032BE Search(XEventArgs objEventArgs, UID08032BE _Entity)
        {
            // Without the ACCESS right, the method returns at once with NotAccessRight, and
            // _Entity.Wxf is left as it was.
            if (!_DocsPermission.AccessRight("UID08032B", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID08032B", "NotAccessRight", ""));
                return _Entity;
            }

            // Builds the query QID08032B for this screen and asks for one more row than
            // objEventArgs.Top. For example, a Top of 20 lets up to 21 rows through, both here and
            // on QueryRows below.
            ZZSQLStatement objZZSQLStatement = new ZZSQLStatement();
            objZZSQLStatement.Trans = Trans;
            objZZSQLStatement.UID_CODE = "UID08032B";
            objZZSQLStatement.ZZLiveBlock = ZZLiveBlock;
            objZZSQLStatement.Restrict = objEventArgs.Top + 1;
            objZZSQLStatement.Process("QID08032B");
            ZZQLite objZZQLite = objZZSQLStatement.oZZQLite;

            // Adds three caller-supplied filter pairs (T1/V1, T2/V2, T3/V3) as they stand. Make
            // runs only after all three, because it turns the collected clauses into SQLStatement.
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
             objZZQLite.Make();


            // The reader runs the SQL that Make produced, with the same Top + 1 limit as Restrict.
            QueryRows objQueryRows = new QueryRows(Trans);
            objQueryRows.CommandText = objZZQLite.SQLStatement;


            objQueryRows.Top = objEventArgs.Top + 1;
            objQueryRows.Open();

            // One Wxf column is declared for each attribute mapping, in mapping order, between
            // XDeclareStart and XDeclareFinal. The row loop below fills cells by position in that
            // same order.
            Wxf objWxf = new Wxf();
            objWxf.XDeclareStart();
            foreach(AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
            {
                objWxf.XDeclare(objAttributeMapping);
            }
            objWxf.XDeclareFinal();
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = Trans;

            string PK_DATA;
            object o;
            int i = 0;
            // For each result row, column i of the reader goes into the Wxf column of the i-th
            // mapping, so the query's column order must match AttributeMappings. Each primary-key
            // column adds Base64("Column=value") to PK_DATA, with "|" between pieces. For example,
            // two key columns give "enc1|enc2", and a single key column gives no separator.
            while (!objQueryRows.EOF)
            {
                // PK_DATA and the column index restart for every row, so no key pieces or
                // positions carry over from the previous row.
                PK_DATA = "";
                objWxf.AddNew();
                i = 0;
                foreach (AttributeMapping objAttributeMapping in objZZQLite.AttributeMappings)
                {
                    o = objQueryRows[i];
                    objWxf[objAttributeMapping.Name] = o;
                    // ZZCOLUMN is asked about each table and column in every row. Its
                    // PK_COLUMN_BIT decides whether the current cell becomes part of the row key.
                    objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                   if (objZZCOLUMN.PK_COLUMN_BIT)
                   {
                       if (PK_DATA != "")
                       {
                           PK_DATA += "|";
                       }
                       PK_DATA += ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + o);
                   }
                    i++;
                }
                // The key string is set before Update, so it is saved with the row that AddNew
                // opened.
                objWxf.PK_DATA = PK_DATA;
                objWxf.Update();
                objQueryRows.MoveNext();
            }
            // The reader is closed after the last row. The filled Wxf is then attached to the
            // entity for the caller to read.
            objQueryRows.Close();

            _Entity.Wxf = objWxf;

            return _Entity;
        }
        /// <summary>
        /// 執行查詢(多筆資料)
        /// </summary>
        /// <param name="objEventArgs"></param>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID08032BE Retrieves(XEventArgs objEventArgs, UID08032BE _Entity)
        {
            // Without the ACCESS right, the method returns with NotAccessRight and no row is read.
            if (!_DocsPermission.AccessRight("UID08032B", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID08032B", "NotAccessRight", ""));
                return _Entity;
            }

            List<UID08032BE> _Entitys = new List<UID08032BE>();
            // This query is limited to objEventArgs.Top, not Top + 1 as in Search, and only its
            // first row is used below.
            CriteriaRetrieve objRetrieveDetail = new CriteriaRetrieve(typeof(TMRDTLMEntity));
            objRetrieveDetail.Top = objEventArgs.Top;
            objCondition = objRetrieveDetail.NewCondition();
            // sortASC is read from the ZZOrderByAsc setting (the call also passes "YES"). Every
            // navigation branch orders TM_DT by it or by its reverse.
            bool sortASC = _Setting.getBoolean("ZZOrderByAsc", "YES");
            // The navigation mode picks the filter and order, and the first row returned becomes
            // the result. Example with ascending order and current TM_DT "0005": NEXT looks for
            // TM_DT > "0005" in ascending order and gets "0006". PREV looks for TM_DT < "0005" in
            // descending order and gets "0004". LAST reverses the order, so the highest key comes
            // first.
            switch (objEventArgs.UDEF_CODE)
            {
                case "FIRST":
                    objRetrieveDetail.OrderBy("TM_DT", sortASC);
                    break;
                case "LAST":
                    objRetrieveDetail.OrderBy("TM_DT", !sortASC);
                    break;
                case "NEXT":
                    // NEXT moves on from P_DATA when it is not empty, and from TM_DT only when
                    // P_DATA equals "".
                    if (_Entity.P_DATA == "")
                    {
                        if (sortASC) { objCondition.GreaterThan("TM_DT", _Entity.TM_DT); }
                        else { objCondition.LessThan("TM_DT", _Entity.TM_DT); };
                    }
                    else
                    {
                        if (sortASC) { objCondition.GreaterThan("TM_DT", _Entity.P_DATA); }
                        else { objCondition.LessThan("TM_DT", _Entity.P_DATA); };
                    }
                    objRetrieveDetail.OrderBy("TM_DT", sortASC);
                    break;
                case "PREV":
                    // PREV has no P_DATA variant. It always moves back from the entity's own
                    // TM_DT, with the order reversed so that the nearest earlier key comes first.
                    if (sortASC) { objCondition.LessThan("TM_DT", _Entity.TM_DT); }
                    else { objCondition.GreaterThan("TM_DT", _Entity.TM_DT); };
                    objRetrieveDetail.OrderBy("TM_DT", !sortASC);
                    break;
                case "CANCEL":
                    objRetrieveDetail.OrderBy("TM_DT", sortASC);
                    break;
                case "LOOKUP":
                    // LOOKUP reads the columns to filter from LOOKUP_COLUMN_NAME and the value
                    // from LOOKUP_DATA. Both are traced before use.
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                    string v_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string v_DATA = objEventArgs.Data["LOOKUP_DATA"];
                    // A ';' is appended before the split, so the last element is always an empty
                    // string. For example, "A;B" becomes "A;B;" and splits into "A", "B" and "",
                    // so the loop runs three times.
                    v_COLUMN_NAME += ";";
                    string[] v_FilterColumn = v_COLUMN_NAME.Split(';');
                    for (int i = 0; i < v_FilterColumn.Length; i++)
                    {
                        string v_FilterColumn_one = v_FilterColumn[i];

                        // When Data holds more than one entry, each column's expression goes into
                        // its own nested condition from objCondition.NewCondition(). Otherwise the
                        // expression is added directly to objCondition.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition objColumnCondition = objCondition.NewCondition();
                            objColumnCondition.Expression(v_FilterColumn_one, v_DATA);
                        }
                        else
                        {
                            objCondition.Expression(v_FilterColumn_one, v_DATA);
                        }

                    }
                    objRetrieveDetail.OrderBy("TM_DT", sortASC);
                    break;
                case "ACTIVETAB":
                    // ACTIVETAB and the default branch filter on an exact TM_DT only when it is
                    // not empty. An empty key lists rows in sort order, and the first of them is
                    // taken.
                    if (_Entity.TM_DT != "") { objCondition.Equals("TM_DT", _Entity.TM_DT); }
                    objRetrieveDetail.OrderBy("TM_DT", sortASC);
                    break;
                default:
                    if (_Entity.TM_DT != "") { objCondition.Equals("TM_DT", _Entity.TM_DT); }
                    objRetrieveDetail.OrderBy("TM_DT", sortASC);
                    break;
            }
            // The permission filter and the optional TM_NO filter are added after the
            // mode-specific criteria, on the same condition. When TM_NO is given, navigation stays
            // within that header's rows.
            _DataPermission.AccessCondition(objCondition);
            if (!Util.IsNullOrEmpty(_Entity.TM_NO))
            {
                objCondition.Equals("TM_NO", _Entity.TM_NO);
            }
              // The typed overload returns TMRDTLMEntity items, so the first row is used below
              // without a cast.
              var objEntitys = Trans.RetrieveEntitys<TMRDTLMEntity>(objRetrieveDetail);
              ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objEntitys.Count);

            // An empty result is handled by mode. NEXT gives DataEOF, PREV gives DataBOF, and
            // FIRST or LAST give DataBlank, each returning at once. LOOKUP adds nothing, and
            // ACTIVETAB returns the entity unchanged. Any other mode also adds no exception.
            if ((objEntitys.Count == 0) && (objEventArgs.UDEF_CODE == "NEXT"))
            {
                _Entity.Exceptions.Add(new LogisticException("TM_DT", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if ((objEntitys.Count == 0) && (objEventArgs.UDEF_CODE == "PREV"))
            {
                _Entity.Exceptions.Add(new LogisticException("TM_DT", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if ((objEntitys.Count == 0) && ((objEventArgs.UDEF_CODE == "FIRST") || (objEventArgs.UDEF_CODE == "LAST")))
            {
                _Entity.Exceptions.Add(new LogisticException("TM_DT", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if ((objEntitys.Count == 0) && (objEventArgs.UDEF_CODE == "LOOKUP"))
            {
            }
            else if ((objEntitys.Count == 0) && (objEventArgs.UDEF_CODE == "ACTIVETAB"))
            {
                // ACTIVETAB with no match returns the entity exactly as it came in, with no
                // exception and no status change.
                return _Entity;
            }
            else if (objEntitys.Count == 0)
            {
                // CANCEL marks the entity Verified even though no row was found. Other modes that
                // reach this branch leave DATA_STATUS_CODE alone.
                if (objEventArgs.UDEF_CODE == "CANCEL") { _Entity.DATA_STATUS_CODE = "Verified"; }
            }
            else
            {
                // Only the first row is used. Thanks to the ordering chosen above, it is the
                // nearest row in the requested direction. Its stored fields and audit and security
                // values replace what the caller sent.
                TMRDTLMEntity objEntity = objEntitys[0];
                ZZTrace.IXLELIN_DEBUG_LOG = true;
                _Entity.TM_NO = objEntity.TM_NO;
                _Entity.TM_DT = objEntity.TM_DT;
                _Entity.SERIAL_NO = objEntity.SERIAL_NO;
                _Entity.ITEM_NO = objEntity.ITEM_NO;
                _Entity.UOM_CODE = objEntity.UOM_CODE;
                _Entity.TRANS_UDFX1 = objEntity.TRANS_UDFX1;
                _Entity.TRANS_UDFN1 = objEntity.TRANS_UDFN1;
                _Entity.TRANS_UDFX3 = objEntity.TRANS_UDFX3;
                _Entity.TRANS_UDFX4 = objEntity.TRANS_UDFX4;
                _Entity.TRANS_QTY = objEntity.TRANS_QTY;
                _Entity.REFX_NO = objEntity.REFX_NO;
                _Entity.TRANS_RMK = objEntity.TRANS_RMK;
                // The audit dates become strings through _Convert, while the user ids and the six
                // security codes are copied across unchanged.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

                ZZTrace.Debug(ZFILE_NAME, "_Entity.TM_NO=" + _Entity.TM_NO);
                // Fills TRANS_CODE, TRANS_DATE, WH_CODE and WH_REFX from a verified header. Unlike
                // Default, this step does not touch REFX_NO, so the detail row's own REFX_NO is
                // kept.
                if (!Util.IsNullOrEmpty(_Entity.TM_NO))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(TMRHDTMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("TM_NO", _Entity.TM_NO);
                    _DataPermission.TABLE_NAME = "TMRHDTM";
                    _DataPermission.AccessCondition(objCondition);
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "TMRHDTM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        TMRHDTMEntity dtlEntity = ((TMRHDTMEntity)objEntityContainer[0]);
                        if (dtlEntity.Verified)
                        {
                            _Entity.TM_NO = dtlEntity.TM_NO;//修改VERIFY回傳值
                            _Entity.TRANS_CODE = dtlEntity.TRANS_CODE;
                            _Entity.TRANS_DATE = dtlEntity.TRANS_DATE;
                            _Entity.WH_CODE = dtlEntity.WH_CODE;
                            _Entity.WH_REFX = dtlEntity.WH_REFX;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }//調撥單號(TM_NO)
                ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                // Replaces the item names and UOM_CODE with the values from PARTBLM, so the shown
                // unit is the item's unit, not the one stored on the detail row.
                if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                    _DataPermission.TABLE_NAME = "PARTBLM";
                    _DataPermission.AccessCondition(objCondition);
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        PARTBLMEntity dtlEntity = ((PARTBLMEntity)objEntityContainer[0]);
                        if (dtlEntity.Verified)
                        {
                            _Entity.ITEM_NO = dtlEntity.ITEM_NO;//修改VERIFY回傳值
                            _Entity.ITEM_NAME01 = dtlEntity.ITEM_NAME01;
                            _Entity.ITEM_NAME02 = dtlEntity.ITEM_NAME02;
                            _Entity.UOM_CODE = dtlEntity.UOM_CODE;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }//料件(ITEM_NO)
               
                ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_UDFX4=" + _Entity.TRANS_UDFX4);
                // The STK_QTY lookup matches on ITEM_NO, TRANS_UDFX1, TRANS_UDFX3, TRANS_UDFX4 and
                // WH_CODE. WH_CODE has just been taken from the header, so this step must stay
                // after the header lookup. If TRANS_UDFX4 is empty or nothing matches, STK_QTY
                // keeps its incoming value.
                if (!Util.IsNullOrEmpty(_Entity.TRANS_UDFX4))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(STKRTBMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                    objCondition.Equals("TRANS_UDFX1", _Entity.TRANS_UDFX1);
                    objCondition.Equals("TRANS_UDFX3", _Entity.TRANS_UDFX3);
                    objCondition.Equals("TRANS_UDFX4", _Entity.TRANS_UDFX4);
                    objCondition.Equals("WH_CODE", _Entity.WH_CODE);
                    _DataPermission.TABLE_NAME = "STKRTBM";
                    _DataPermission.AccessCondition(objCondition);
                    objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "STKRTBM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        STKRTBMEntity dtlEntity = ((STKRTBMEntity)objEntityContainer[0]);
                        if (dtlEntity.Verified)
                        {
                            _Entity.ITEM_NO = dtlEntity.ITEM_NO;//修改VERIFY回傳值
                            _Entity.TRANS_UDFX1 = dtlEntity.TRANS_UDFX1;
                            _Entity.TRANS_UDFX3 = dtlEntity.TRANS_UDFX3;
                            _Entity.TRANS_UDFX4 = dtlEntity.TRANS_UDFX4;
                            _Entity.WH_CODE = dtlEntity.WH_CODE;
                            _Entity.STK_QTY = dtlEntity.STK_QTY;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }//尺寸(TRANS_UDFX4) 庫存數量(STK_QTY)
                // A row was found, so the entity is marked Verified for the caller. This status is
                // set only in this branch and in the CANCEL case above.
                _Entity.DATA_STATUS_CODE = "Verified";

            }
            return _Entity;
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID08032BE AddNew(UID08032BE _Entity)
        {
            // Without the ADDNEW right, the method returns with NotAddnewRight before any check or
            // write.
            if (!_DocsPermission.AccessRight("UID08032B", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID08032B", "NotAddnewRight", ""));
                return _Entity;
            }

            //必輸與檢核
            _Entity.ATVT_CODE = "ADDNEW";

            // Validation runs first. Any exception ends the add before ZZHDKeyLib is asked for a
            // number, so invalid input never uses up a serial.
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0) { return _Entity; }

            TMRDTLMEntity objEntity = new TMRDTLMEntity();

          
           // The key generator is linked on TM_NO with the entity's header number, gets UID08032B
           // as its prefix code, and is then asked for a serial on TMRDTLM. It provides both the
           // new TM_DT key (DT_NO) and the serial number (LAST_NO).
           ZZHDKeyLib zzhdKeyLib = new ZZHDKeyLib();
            zzhdKeyLib.Trans = Trans;
            zzhdKeyLib.LNK_COLUMN("TM_NO", _Entity.TM_NO);//設定connect條件
            zzhdKeyLib.LNK_COLUMN_VALUE = _Entity.TM_NO;//填入連接欄位預設值 
            zzhdKeyLib.PREFIX_CODE = "UID08032B";//將編碼檔與此網頁案件性質進行連結
            zzhdKeyLib.getSerial("TMRDTLM");//取key值
            
            int v_SERIAL_NO = zzhdKeyLib.LAST_NO;
            // The generated key always replaces any TM_DT the caller sent, so an add never uses a
            // key the caller chose.
            _Entity.TM_DT = zzhdKeyLib.DT_NO;//將key傳入object
            objEntity.TM_DT = _Entity.TM_DT;
            // Probes for an existing row with the new key. If one comes back Verified, the add
            // stops with DataExist before any audit or field values are set.
            Trans.RetrieveEntity(objEntity);
            if (objEntity.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("TM_DT", "DataExist", _Entity.TM_DT));
                return _Entity;
            }
           
            // Only the add audit fields are set on a new row. ZCHG_DATE and ZCHG_USER keep the new
            // entity's initial values, and those initial values are what get echoed back below.
            objEntity.ZADD_DATE = DateTime.Now;
            objEntity.ZADD_USER = ZZLOGON_ID;

            // Verify's lookups left TABLE_NAME on another table, so it is set back to TMRDTLM and
            // DataAccessRight is run again. That way ACCESS_AUTH supplies this table's six
            // security codes and security right.
            _DataPermission.TABLE_NAME = "TMRDTLM";
            _DataPermission.DataAccessRight();
            objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            // Echoes the audit and security values back to the caller's entity before the save, so
            // the returned entity shows what is being stored.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
            _Entity.UZADD_USER = objEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
            // Copies the checked input fields onto the new row. STK_QTY, the item names and the
            // header fields are not stored on the detail row.
            objEntity.TM_NO = _Entity.TM_NO;
            objEntity.TM_DT = _Entity.TM_DT;
            objEntity.ITEM_NO = _Entity.ITEM_NO;
            objEntity.UOM_CODE = _Entity.UOM_CODE;
            objEntity.TRANS_UDFX1 = _Entity.TRANS_UDFX1;
            objEntity.TRANS_UDFN1 = _Entity.TRANS_UDFN1;
            objEntity.TRANS_UDFX3 = _Entity.TRANS_UDFX3;
            objEntity.TRANS_UDFX4 = _Entity.TRANS_UDFX4;
            objEntity.TRANS_QTY = _Entity.TRANS_QTY;
            objEntity.REFX_NO = _Entity.REFX_NO;
            objEntity.TRANS_RMK = _Entity.TRANS_RMK;
            // The serial from the key generator goes to both the stored row and the returned
            // entity, so the two match.
            objEntity.SERIAL_NO = v_SERIAL_NO;
            _Entity.SERIAL_NO = v_SERIAL_NO;

            // The row is saved here. The lookups that follow only fill in display fields on the
            // returned entity and do not change the stored row.
            Trans.SaveChanges(objEntity);

            ZZTrace.Debug(ZFILE_NAME, "_Entity.TM_NO=" + _Entity.TM_NO);
            // Fills in the header fields after the save, in the same way as Retrieves, so an add
            // returns the same shape of data that a later read would.
            if (!Util.IsNullOrEmpty(_Entity.TM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(TMRHDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("TM_NO", _Entity.TM_NO);
                _DataPermission.TABLE_NAME = "TMRHDTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "TMRHDTM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    TMRHDTMEntity dtlEntity = ((TMRHDTMEntity)objEntityContainer[0]);
                    if (dtlEntity.Verified)
                    {
                        _Entity.TM_NO = dtlEntity.TM_NO;//修改VERIFY回傳值
                        _Entity.TRANS_CODE = dtlEntity.TRANS_CODE;
                        _Entity.TRANS_DATE = dtlEntity.TRANS_DATE;
                        _Entity.WH_CODE = dtlEntity.WH_CODE;
                        _Entity.WH_REFX = dtlEntity.WH_REFX;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }//調撥單號(TM_NO)
            ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity dtlEntity = ((PARTBLMEntity)objEntityContainer[0]);
                    if (dtlEntity.Verified)
                    {
                        _Entity.ITEM_NO = dtlEntity.ITEM_NO;//修改VERIFY回傳值
                        _Entity.ITEM_NAME01 = dtlEntity.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = dtlEntity.ITEM_NAME02;
                        _Entity.UOM_CODE = dtlEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }//料件(ITEM_NO)
            
            ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_UDFX4=" + _Entity.TRANS_UDFX4);
            // Stock quantity is looked up with the WH_CODE the header step just set. If
            // TRANS_UDFX4 is empty, STK_QTY stays as the caller sent it.
            if (!Util.IsNullOrEmpty(_Entity.TRANS_UDFX4))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(STKRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                objCondition.Equals("TRANS_UDFX1", _Entity.TRANS_UDFX1);
                objCondition.Equals("TRANS_UDFX3", _Entity.TRANS_UDFX3);
                objCondition.Equals("TRANS_UDFX4", _Entity.TRANS_UDFX4);
                objCondition.Equals("WH_CODE", _Entity.WH_CODE);
                _DataPermission.TABLE_NAME = "STKRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "STKRTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    STKRTBMEntity dtlEntity = ((STKRTBMEntity)objEntityContainer[0]);
                    if (dtlEntity.Verified)
                    {
                        _Entity.ITEM_NO = dtlEntity.ITEM_NO;//修改VERIFY回傳值
                        _Entity.TRANS_UDFX1 = dtlEntity.TRANS_UDFX1;
                        _Entity.TRANS_UDFX3 = dtlEntity.TRANS_UDFX3;
                        _Entity.TRANS_UDFX4 = dtlEntity.TRANS_UDFX4;
                        _Entity.WH_CODE = dtlEntity.WH_CODE;
                        _Entity.STK_QTY = dtlEntity.STK_QTY;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }//尺寸(TRANS_UDFX4) 庫存數量(STK_QTY)
            // A saved add is marked Verified. Every earlier failure has already returned with an
            // exception.
            _Entity.DATA_STATUS_CODE = "Verified";

            return _Entity;
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID08032BE Update(UID08032BE _Entity)
        {
            // Without the UPDATE right, the method returns with NotUpdateRight before any check.
            if (!_DocsPermission.AccessRight("UID08032B", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID08032B", "NotUpdateRight", ""));
                return _Entity;
            }

            //必輸與檢核
            _Entity.ATVT_CODE = "UPDATE";

            // A missing TM_DT adds DataMiss without returning. Verify still runs and adds its own
            // exceptions, and the method returns below if either step found a problem.
            if (_Entity.TM_DT == "")
            {
                _Entity.Exceptions.Add(new LogisticException("TM_DT", "DataMiss", ""));
            }

            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0) { return _Entity; }

            // The row to change is found by TM_DT alone, with the UpdateCondition filter added.
            // TABLE_NAME is set back to TMRDTLM because Verify left it on another table.
            objRetrieveEntity = new CriteriaRetrieve(typeof(TMRDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("TM_DT", _Entity.TM_DT);
            _DataPermission.TABLE_NAME = "TMRDTLM";
            _DataPermission.UpdateCondition(objCondition);
            // A null result and an unverified row both end in DataNotFd with an empty detail
            // value, so the caller cannot tell them apart.
            EntityObject objResultEntity = Trans.RetrieveEntity(objRetrieveEntity);
            if (objResultEntity != null)
            {
                TMRDTLMEntity objEntity = (TMRDTLMEntity)objResultEntity;
                if (objEntity.Verified)
                {
                    // Only the change audit fields are refreshed. ZADD_DATE, ZADD_USER, SERIAL_NO
                    // and the security codes keep their stored values.
                    objEntity.ZCHG_DATE = System.DateTime.Now;
                    objEntity.ZCHG_USER = ZZLOGON_ID;
                    objEntity.TM_NO = _Entity.TM_NO;
                    objEntity.TM_DT = _Entity.TM_DT;
                    objEntity.ITEM_NO = _Entity.ITEM_NO;
                    objEntity.UOM_CODE = _Entity.UOM_CODE;
                    objEntity.TRANS_UDFX1 = _Entity.TRANS_UDFX1;
                    objEntity.TRANS_UDFN1 = _Entity.TRANS_UDFN1;
                    objEntity.TRANS_UDFX3 = _Entity.TRANS_UDFX3;
                    objEntity.TRANS_UDFX4 = _Entity.TRANS_UDFX4;
                    objEntity.TRANS_QTY = _Entity.TRANS_QTY;
                    objEntity.REFX_NO = _Entity.REFX_NO;
                    objEntity.TRANS_RMK = _Entity.TRANS_RMK;

                    // The changed row is saved first. The header, item and stock lookups after
                    // this only fill in the returned entity.
                    Trans.SaveChanges(objEntity);

                    ZZTrace.Debug(ZFILE_NAME, "_Entity.TM_NO=" + _Entity.TM_NO);
                    if (!Util.IsNullOrEmpty(_Entity.TM_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(TMRHDTMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("TM_NO", _Entity.TM_NO);
                        _DataPermission.TABLE_NAME = "TMRHDTM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "TMRHDTM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            TMRHDTMEntity dtlEntity = ((TMRHDTMEntity)objEntityContainer[0]);
                            if (dtlEntity.Verified)
                            {
                                _Entity.TM_NO = dtlEntity.TM_NO;//修改VERIFY回傳值
                                _Entity.TRANS_CODE = dtlEntity.TRANS_CODE;
                                _Entity.TRANS_DATE = dtlEntity.TRANS_DATE;
                                _Entity.WH_CODE = dtlEntity.WH_CODE;
                                _Entity.WH_REFX = dtlEntity.WH_REFX;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }//調撥單號(TM_NO)
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.ITEM_NO=" + _Entity.ITEM_NO);
                    if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                        _DataPermission.TABLE_NAME = "PARTBLM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "PARTBLM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            PARTBLMEntity dtlEntity = ((PARTBLMEntity)objEntityContainer[0]);
                            if (dtlEntity.Verified)
                            {
                                _Entity.ITEM_NO = dtlEntity.ITEM_NO;//修改VERIFY回傳值
                                _Entity.ITEM_NAME01 = dtlEntity.ITEM_NAME01;
                                _Entity.ITEM_NAME02 = dtlEntity.ITEM_NAME02;
                                _Entity.UOM_CODE = dtlEntity.UOM_CODE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }//料件(ITEM_NO)
                   
                    ZZTrace.Debug(ZFILE_NAME, "_Entity.TRANS_UDFX4=" + _Entity.TRANS_UDFX4);
                    // Reads STK_QTY for the updated item, location, color, size and warehouse,
                    // using WH_CODE as just refreshed from the header.
                    if (!Util.IsNullOrEmpty(_Entity.TRANS_UDFX4))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(STKRTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("ITEM_NO", _Entity.ITEM_NO);
                        objCondition.Equals("TRANS_UDFX1", _Entity.TRANS_UDFX1);
                        objCondition.Equals("TRANS_UDFX3", _Entity.TRANS_UDFX3);
                        objCondition.Equals("TRANS_UDFX4", _Entity.TRANS_UDFX4);
                        objCondition.Equals("WH_CODE", _Entity.WH_CODE);
                        _DataPermission.TABLE_NAME = "STKRTBM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "STKRTBM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            STKRTBMEntity dtlEntity = ((STKRTBMEntity)objEntityContainer[0]);
                            if (dtlEntity.Verified)
                            {
                                _Entity.ITEM_NO = dtlEntity.ITEM_NO;//修改VERIFY回傳值
                                _Entity.TRANS_UDFX1 = dtlEntity.TRANS_UDFX1;
                                _Entity.TRANS_UDFX3 = dtlEntity.TRANS_UDFX3;
                                _Entity.TRANS_UDFX4 = dtlEntity.TRANS_UDFX4;
                                _Entity.WH_CODE = dtlEntity.WH_CODE;
                                _Entity.STK_QTY = dtlEntity.STK_QTY;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }//尺寸(TRANS_UDFX4) 庫存數量(STK_QTY)

                    // The audit values are echoed from the saved row. The add date and user come
                    // from the stored row, and the change date and user come from the values set
                    // above.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                    _Entity.UZADD_USER = objEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;
                    // Verified is set only after a successful save and enrichment.
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    // The row came back but is not Verified, so nothing is saved.
                    _Entity.Exceptions.Add(new LogisticException("TM_DT", "DataNotFd", ""));
                }
            }
            else
            {
                // No row matched the key and the update filter, so nothing is saved.
                _Entity.Exceptions.Add(new LogisticException("TM_DT", "DataNotFd", ""));
            }

            return _Entity;
        }
        /// <summary>
        /// 刪除
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID08032BE Delete(UID08032BE _Entity)
        {
            // Without the DELETE right, the method returns with NotDeleteRight before anything is
            // read.
            if (!_DocsPermission.AccessRight("UID08032B", ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID08032B", "NotDeleteRight", ""));
                return _Entity;
            }

            //必輸與檢核
            _Entity.ATVT_CODE = "DELETE";

            // Delete does not call Verify. An empty TM_DT is the only input check, and it returns
            // at once.
            if (_Entity.TM_DT == "")
            {
                _Entity.Exceptions.Add(new LogisticException("TM_DT", "DataMiss", ""));
                return _Entity;
            }

            // The row is found by TM_DT with the DeleteCondition filter added, so a row that the
            // filter excludes is not retrieved and is reported as DataNotFd.
            objRetrieveEntity = new CriteriaRetrieve(typeof(TMRDTLMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("TM_DT", _Entity.TM_DT);
            _DataPermission.DeleteCondition(objCondition);

            EntityObject objResultEntity = Trans.RetrieveEntity(objRetrieveEntity);
            if (objResultEntity != null)
            {
                // Only a verified row is deleted. An unverified one returns DataNotFd, and a null
                // result ends with the same exception below.
                if (objResultEntity.Verified)
                {
                    // After a successful delete, the entity is returned with no exception and with
                    // DATA_STATUS_CODE unchanged.
                    Trans.DeleteEntity(objResultEntity);


                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("TM_DT", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("TM_DT", "DataNotFd", ""));
            }

            return _Entity;
        }
        /// <summary>
        /// 使用者定義方式(User Define)，由網頁自訂方式
        /// </summary>
        /// <param name="cMethod"></param>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID08032BE UserDefine(XEventArgs cMethod, UID08032BE _Entity)
        {
            // Returns the entity untouched and does not read cMethod, so a caller gets back
            // exactly what it passed in.
            return _Entity;
        }
    }
}
