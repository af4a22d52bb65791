using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Windows.Forms;

namespace brareDor
{
    /// <summary>
    /// Uploads the PBS tree and its materials from an exported XML file to ERP through
    /// UpLoadDBAccess. It reads ITEMS, PBSS, folio and folio/properties under WELREVEL/SGTS/SGT.
    /// </summary>
    public class CUploadPBSData
    {
        private string m_sXmlFile = string.Empty;
        /// <summary>
        /// These four folio values stay empty until UpLoadAllPBSNodesToErp reads them, and
        /// GetPBSNode copies them unchanged into every node it builds.
        /// </summary>
        private string m_orgCode = string.Empty;
        private string m_deptCode = string.Empty;
        private string m_spic_number = string.Empty;
        private string m_pbs_place_number = string.Empty;
        /// <summary>
        /// 设置或获取XML文件路径.
        /// </summary>
        public string XmlFile
        {
            get { return m_sXmlFile; }
            set { m_sXmlFile = value; }
        }

        /// <summary>
        /// Null until UpLoadAllPBSNodesToErp loads the file; every reader method below queries it
        /// and needs it loaded.
        /// </summary>
        private XmlDocument m_xmlDoc = null;

        public CUploadPBSData()
        {
            // Opens data access and creates the item dictionary that ReadItems clears and fills.
            m_dbAccess = new UpLoadDBAccess();
            m_itemDic = new Dictionary<string, CUpLoadedItem>();
        }

        public CUploadPBSData(string xmlFile)
            : this()
        {
            m_sXmlFile = xmlFile;
        }

        /// <summary>
        /// 判断XML文件是否有效.
        /// </summary>
        /// <returns></returns>
        private bool XmlFileExisted()
        {
            if (File.Exists(m_sXmlFile))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shared by every upload call during one run and closed only in the finally block of
        /// UpLoadAllPBSNodesToErp.
        /// </summary>
        private UpLoadDBAccess m_dbAccess = null;

        /// <summary>
        /// Keyed by GetKey(guid, type, name); ReadItems keeps the first ITEM for a key and drops
        /// later duplicates.
        /// </summary>
        private Dictionary<string, CUpLoadedItem> m_itemDic = null;

        /// <summary>
        /// 上传所有的节点信息到Erp.
        /// </summary>
        public void UpLoadAllPBSNodesToErp()
        {
            try
            {
                //初始化Xml文件
                if (XmlFileExisted())
                {
                    m_xmlDoc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities the file
                    // refers to.
                    m_xmlDoc.XmlResolver = null;
                    m_xmlDoc.Load(XmlFile);
                }
                else
                {
                    // A missing file ends the run with a message box and no exception; the finally
                    // block below still closes the connection, because return passes through it.
                    MessageBox.Show("找不到指定的XMl文件!", "提示");
                    return;
                }
                //读取Item信息的列表
                ReadItems();
                // The cuxFolioDesignDeptCode value goes to m_orgCode and cuxFolioDesignSpecCode to
                // m_deptCode; GetPBSNode then writes m_orgCode to OrgNum and m_deptCode to
                // DepartmentCode.
                m_orgCode = this.GetDeptCodes("cuxFolioDesignDeptCode");
                m_deptCode = this.GetDeptCodes("cuxFolioDesignSpecCode");
                m_pbs_place_number = this.GetDeptCodes("xPBSCode");
                m_spic_number = this.GetMapNo();
                //上传树形结构
                XmlNode xmlPbsRoot = m_xmlDoc.SelectSingleNode("WELREVEL/SGTS/SGT/PBSS");
                if (xmlPbsRoot != null)
                {
                    UpLoadPBSNodes(xmlPbsRoot);
                    m_dbAccess.SaveBatchNum();
                }
            }
            catch
            {
                throw;
            }
            finally
            {
                m_dbAccess.CloseConn();
            }
        }

        /// <summary>
        /// 递归上传所的的PBSNode.
        /// </summary>
        /// <param name="xmlPBSNode"></param>
        private void UpLoadPBSNodes(XmlNode xmlPBSNode)
        {
            CPBSNode pbsNode = null;
            // pbsNode holds the most recent COMPONENT seen among this element's children. A
            // COMPONENTS sibling hands its children that node as parent, or null when no COMPONENT
            // came before it in document order. Each nested PBS starts over with its own null.
            if (xmlPBSNode.HasChildNodes)
            {
                XmlNodeList childNodeList = xmlPBSNode.ChildNodes;
                foreach (XmlNode childNode in childNodeList)
                {
                    if (childNode.NodeType == XmlNodeType.Element)
                    {
                        if (childNode.Name == "PBS")
                        {
                            UpLoadPBSNodes(childNode);
                        }
                        else if (childNode.Name == "COMPONENTS") //有一个COMPONENTS节点
                        {
                            UpLoadChieldPBSNodes(childNode, pbsNode);
                        }
                        else if (childNode.Name == "COMPONENT") //根节点
                        {
                            pbsNode = GetPBSNode(childNode, null);
                            UpLoadPBSNode(pbsNode);
                            // The node is uploaded before its children, so a parent reaches
                            // UpLoadDBAccess ahead of the nodes that carry its id.
                            UpLoadChieldPBSNodes(childNode, pbsNode);
                        }
                    }
                }//end of foreach
            }
        }
        /// <summary>
        /// 上传子节点.
        /// </summary>
        /// <param name="parXmlNode"></param>
        /// <param name="parPBSNode">parPBSNode如果为空，因为根节点没有父节点</param>
        private void UpLoadChieldPBSNodes(XmlNode parXmlNode, CPBSNode parPBSNode)
        {
            if (parXmlNode.HasChildNodes)
            {
                XmlNodeList childNodeList = parXmlNode.ChildNodes;
                CPBSNode chdPBSNode = null;
                foreach (XmlNode chdNode in childNodeList)
                {
                    // Only direct COMPONENT children are followed; any other child, including a
                    // nested COMPONENTS element, is skipped. Text and comment nodes never match
                    // this name.
                    if (chdNode.Name == "COMPONENT") //有一个COMPONENT节点
                    {
                        chdPBSNode = GetPBSNode(chdNode, parPBSNode);
                        UpLoadPBSNode(chdPBSNode);
                        UpLoadChieldPBSNodes(chdNode, chdPBSNode);
                    }
                }//end of for
            }
        }
        /// <summary>
        /// 根据Xml节点信息获取PBSNode信息.
        /// </summary>
        /// <param name="xmlPBSNode"></param>
        /// <returns></returns>
        private CPBSNode GetPBSNode(XmlNode xmlPBSNode, CPBSNode parPBSNode)
        {
            // Every attribute read below must exist: a missing one makes the indexer return null
            // and reading Value throws. For the root, parPBSNode is null and the parent fields
            // keep CPBSNode's defaults.
            CPBSNode pbsNode = new CPBSNode();
            if (parPBSNode != null)
            {
                pbsNode.ParentItemId = parPBSNode.ItemId;
                pbsNode.ParentItemGuid = parPBSNode.ItemGuid;
            }
            pbsNode.ItemGuid = xmlPBSNode.Attributes["itm_guid"].Value;
            pbsNode.ComGuid = xmlPBSNode.Attributes["com_guid"].Value;
            // itm_id and quantity go through ChangeToLongForXmlValue, so an empty value or a
            // non-integer such as 2.5 becomes long.MaxValue instead of failing.
            pbsNode.ItemId = ChangeToLongForXmlValue(xmlPBSNode.Attributes["itm_id"].Value);
            pbsNode.StructType = xmlPBSNode.Attributes["str_type"].Value;
            pbsNode.StructName = xmlPBSNode.Attributes["str_name"].Value;
            pbsNode.Quantity = ChangeToLongForXmlValue(xmlPBSNode.Attributes["quantity"].Value);
            pbsNode.Uom = xmlPBSNode.Attributes["uom"].Value;
            pbsNode.Cache = xmlPBSNode.Attributes["cache"].Value;
            pbsNode.Version = xmlPBSNode.Attributes["version"].Value;
            pbsNode.Status = xmlPBSNode.Attributes["status"].Value;
            pbsNode.DepartmentCode = m_deptCode;
            pbsNode.OrgNum = m_orgCode;
            pbsNode.PicNum = m_spic_number;
            pbsNode.PBSPlaceCode = m_pbs_place_number;
            
            return pbsNode;
        }

        private string GetMapNo()
        {
            string mapNo = "";
            // Returns the number attribute of the first folio element, or an empty string when
            // there is no folio or it lacks that attribute, since GetAttribute returns empty for a
            // missing attribute.
            XmlNode xmlFolioRoot = m_xmlDoc.SelectSingleNode("WELREVEL/SGTS/SGT/folio");
            if (xmlFolioRoot != null)
            {
                XmlElement mapNoElement = (XmlElement)xmlFolioRoot;
                mapNo = mapNoElement.GetAttribute("number");
            }
            return mapNo;
        }

        private string GetDeptCodes(string strNodeName)
        {
            string deptCodes = string.Empty;
            // folio/properties must exist and hold only element children: a null root fails the
            // loop and a non-element child fails the cast. The first child whose key matches
            // exactly supplies its value; with no match the result is empty.
            XmlNode xmlFolioPropertiesRoot = m_xmlDoc.SelectSingleNode("WELREVEL/SGTS/SGT/folio/properties");
            foreach (XmlNode xmlFolioPropNode in xmlFolioPropertiesRoot.ChildNodes)
            {
                XmlElement xmlFolioPropElement = (XmlElement)xmlFolioPropNode;
                if (strNodeName.Equals(xmlFolioPropElement.GetAttribute("key")))
                {
                    deptCodes = xmlFolioPropElement.GetAttribute("value");
                    break;
                }
            }

            return deptCodes;
        }

        /// <summary>
        /// 从Xml文件中读取Item项信息.
        /// </summary>
        private void ReadItems()
        {
            // Cleared first so a second upload on the same instance does not keep items from an
            // earlier file.
            m_itemDic.Clear();
            XmlNode xmlRootItems = m_xmlDoc.SelectSingleNode("WELREVEL/SGTS/SGT/ITEMS");
            if ((xmlRootItems != null) && (xmlRootItems.HasChildNodes))
            {
                //读取每个Item
                CUpLoadedItem item = null;
                string key = string.Empty;
                foreach (XmlNode xmlNode in xmlRootItems.ChildNodes)
                {
                    if ((xmlNode.NodeType == XmlNodeType.Element) && (xmlNode.Name == "ITEM")) //读取ITEM
                    {
                        item = ReadItem(xmlNode);
                        // Example: guid g1, type A and name B give key g1*A*B; a later ITEM with
                        // the same triple is ignored and the first is kept.
                        key = GetKey(item.ItemGuid, item.PBSStructType, item.PBSStructName);
                        if (!m_itemDic.ContainsKey(key))
                        {
                            m_itemDic.Add(key, item);
                        }
                    }
                }
            }
        }

        private CUpLoadedItem ReadItem(XmlNode itemNode)
        {
            CUpLoadedItem item = new CUpLoadedItem();
            // All eleven attributes are required; numeric ones that fail to parse become
            // long.MaxValue.
            item.ItemGuid = itemNode.Attributes["itm_guid"].Value;
            item.PBSStructType = itemNode.Attributes["str_type"].Value;
            item.PBSStructName = itemNode.Attributes["str_name"].Value;
            item.ItemId = ChangeToLongForXmlValue(itemNode.Attributes["itm_id"].Value);
            item.ItemGroupId = ChangeToLongForXmlValue(itemNode.Attributes["itm_cgroup_id"].Value);
            item.Name = itemNode.Attributes["itm_name"].Value;
            item.Description = itemNode.Attributes["itm_description"].Value;
            item.Uom = itemNode.Attributes["uom"].Value;
            item.BaseItemId = ChangeToLongForXmlValue(itemNode.Attributes["bas_id"].Value);
            item.Version = itemNode.Attributes["version"].Value;
            item.Status = itemNode.Attributes["status"].Value;
            item.AttrList = new List<CItemAttr>();
            if (itemNode.HasChildNodes)
            {
                // ReadGroup flattens every attribute of every group into this one list in document
                // order, each tagged with its group id.
                ReadGroup(itemNode, item.AttrList);
            }
            return item;
        }

        private void ReadGroup(XmlNode itemNode, List<CItemAttr> itemAttrList)
        {
            long grpId = 0;
            foreach (XmlNode childNode in itemNode.ChildNodes)
            {
                if (childNode.NodeType == XmlNodeType.Element)
                {
                    // GROUPS is only a container, so recursion passes through it with the same
                    // list; a GROUP without children is skipped and its grp_id is never read.
                    if (childNode.Name == "GROUPS") //有一个GROUPS节点
                    {
                        ReadGroup(childNode, itemAttrList);
                    }
                    else if ((childNode.Name == "GROUP") && (childNode.HasChildNodes)) //有一个GROUP节点
                    {
                        grpId = ChangeToLongForXmlValue(childNode.Attributes["grp_id"].Value);
                        ReadItemAttr(grpId, childNode, itemAttrList);
                    }
                }
            }
        }

        private void ReadItemAttr(long attrGroupId, XmlNode groupNode, List<CItemAttr> itemAttrList)
        {
            CItemAttr attr = null;
            foreach (XmlNode childNode in groupNode.ChildNodes)
            {
                if ((childNode.NodeType == XmlNodeType.Element) && (childNode.Name == "ATTRIBUTE")) //有一个ATTRIBUTE节点
                {
                    attr = new CItemAttr();
                    attr.AttrGroupId = attrGroupId;
                    attr.AttrId = ChangeToLongForXmlValue(childNode.Attributes["att_id"].Value);
                    attr.AttrValue = childNode.Attributes["value"].Value;
                    itemAttrList.Add(attr);
                }
            }
        }
       /// <summary>
       /// 根据指定的参数查询对应的Item
       /// </summary>
       /// <param name="itemGuid"></param>
       /// <param name="structType"></param>
       /// <param name="structName"></param>
       /// <returns>返回的实例存在表示成功，否则表示没有找到</returns>
        private CUpLoadedItem QueryLoadedItem(string itemGuid, string structType, string structName)
        {
            // Uses the same key builder as ReadItems, so a match needs guid, type and name to
            // agree exactly, case included.
            string key = GetKey(itemGuid, structType, structName);
            if (m_itemDic.ContainsKey(key))
            {
                return m_itemDic[key];
            }
            return null;
        }
        /// <summary>
        /// 上传单个的节点
        /// </summary>
        /// <param name="PBSNode"></param>
        private void UpLoadPBSNode(CPBSNode PBSNode)
        {
            if (RecordHasChanged(PBSNode.Status))
            {
                if (PBSNode.Cache.Equals("1")) //1表示该物料是加载的，则需要从Item.xml中获取该物料
                {
                    CUpLoadedItem loadedItem = QueryLoadedItem(PBSNode.ItemGuid, PBSNode.StructType, PBSNode.StructName);
                    if (loadedItem != null)
                    {
                        if (RecordHasChanged(loadedItem.Status))
                        {
                            m_dbAccess.FillItem(loadedItem);
                            m_dbAccess.UpLoadItemToErp(loadedItem);
                        }
                    }
                }
                else if (!string.IsNullOrEmpty(PBSNode.Cache)) //表示需要加载的物料
                {
                    // Any other non-empty Cache value passes the node to FillPBSNode before it is
                    // sent; an empty Cache sends the node as read from the XML.
                    m_dbAccess.FillPBSNode(PBSNode);
                }
                m_dbAccess.UpLoadPBSNodeToErp(PBSNode);
            }
        }

        /// <summary>
        /// 将Xml属性值转化为数值型.
        /// </summary>
        /// <param name="strNum"></param>
        /// <returns>Xml属性值为空时，返回long.MaxValue</returns>
        internal static long ChangeToLongForXmlValue(string strNum)
        {
            long id = long.MaxValue;
            // TryParse sets id to 0 on failure, so the explicit long.MaxValue return is what keeps
            // failures apart from a real 0. Examples: "12" gives 12, while "", "1.5" and the
            // overflowing "99999999999999999999" all give long.MaxValue.
            if (long.TryParse(strNum, out id))
            {
                return id;
            }
            else
            {
                return long.MaxValue; //表示返回是个无效值
            }
        }

        private bool RecordHasChanged(string status)
        {
            // The comparison is exact and case-sensitive: "m" or " M" counts as unchanged, and a
            // null status throws.
            if (status.Equals("M")) //修改后的
            {
                return true;
            }
            else if (status.Equals("I")) //新添加的
            {
                return true;
            }
            else if (status.Equals("D")) //已删除的
            {
                return true;
            }
            return false;
        }
        private string GetKey(string itemGuid, string structType, string structName)
        {
            // Example: g1, A and B give "g1*A*B"; 200 is only the builder's starting capacity.
            StringBuilder builKey = new StringBuilder(200);
            builKey.Append(itemGuid);
            builKey.Append("*");
            builKey.Append(structType);
            builKey.Append("*");
            builKey.Append(structName);
            return builKey.ToString();
        }
    }
}
