/*
 * Keeps one process-wide XmlDocument and offers static helpers to load it, read and write node
 * text and attributes, add and delete elements, and search it by element name or attribute values.
 * OpenXML loads the document from TDBOperate.g_StrXMLFileName and remembers that path. The
 * parameterless SaveXmlDocument and DeleteXmlNode later write back to that path; other edits stay
 * in memory until a save. Searches either walk child lists recursively and report through a ref
 * parameter, or step through the whole document in pre-order and return the node. XMLBaseData
 * supplies fixed attribute-name lists, and GetXml_AttrCompValue reads node attributes in
 * PBSAttrList order.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace zallaNo.CommClass
{
    public class XMLBaseData
    {
        /// <summary>
        /// Shared backing list: every read of PBSAttrList clears and refills this same instance. A
        /// reference obtained earlier is therefore reset on the next read, and any edits a caller
        /// made are lost.
        /// </summary>
        private static List<string> _sPBSList = new List<string>();
        public static List<string> PBSAttrList
        {
            get
            {
                // Ten names in a fixed order. GetXml_AttrCompValue reads values in exactly this
                // order, so position i of its output is the value of name i here; for example,
                // index 5 is quantity.
                _sPBSList.Clear();
                _sPBSList.Add("com_guid");
                _sPBSList.Add("itm_guid");
                _sPBSList.Add("itm_id");
                _sPBSList.Add("str_type");
                _sPBSList.Add("str_name");
                _sPBSList.Add("quantity");
                _sPBSList.Add("uom");
                _sPBSList.Add("cache");
                _sPBSList.Add("version");
                _sPBSList.Add("status");
                return _sPBSList;
            }
        }

        /// <summary>
        /// Same clear-and-refill pattern as PBSAttrList, with eleven names; it starts at itm_guid
        /// and has no com_guid entry.
        /// </summary>
        private static List<string> _SFBMateAttrList = new List<string>();
        public static List<string> MateAttrList
        {
            get
            {
                _SFBMateAttrList.Clear();
                _SFBMateAttrList.Add("itm_guid");
                _SFBMateAttrList.Add("itm_id");
                _SFBMateAttrList.Add("str_type");
                _SFBMateAttrList.Add("str_name");
                _SFBMateAttrList.Add("itm_name");
                _SFBMateAttrList.Add("itm_description");
                _SFBMateAttrList.Add("uom");
                _SFBMateAttrList.Add("bas_id");
                _SFBMateAttrList.Add("itm_cgroup_id");
                _SFBMateAttrList.Add("version");
                _SFBMateAttrList.Add("status");
                return _SFBMateAttrList;
            }
        }
    }

    /// <summary>
    /// 操作XML文档
    /// </summary>
    public class ComDocXML
    {
        /// <summary>
        /// XML Document
        /// </summary>
        private static XmlDocument xmlDoc = new XmlDocument();
        /// <summary>
        /// Set by OpenXML from TDBOperate.g_StrXMLFileName. The parameterless SaveXmlDocument
        /// writes to this path, so it is null until OpenXML runs.
        /// </summary>
        private static string _xmlFileName = null;
        public static string XmlFileName
        {
            get { return _xmlFileName; }
            set { _xmlFileName = value; }
        }

        public static XmlDocument XmlDocM
        {
            get { return xmlDoc; }
        }
        /// <summary>
        /// 载入XML文档,从TDataBase
        /// </summary>
        public static void OpenXML()
        {
            // The path is recorded before Load, so it holds the new name even if loading fails.
            // Load replaces the shared document's whole content, so nodes obtained earlier are no
            // longer part of the loaded tree.
            XmlFileName = TDBOperate.g_StrXMLFileName;
            xmlDoc.Load(XmlFileName);
        }

        /// <summary>
        /// 根据指定的节点路径，获取该节点指定属性的值
        /// </summary>
        /// <param name="strNode">节点路径；类型：string</param>
        /// <param name="strAttribute">节点属性名；类型：string</param>
        /// <returns>属性值；类型：string</returns>
        public static string GetXmlNodeValue(string strNode, string strAttribute)
        {
            string xmlNodeValue = "";
            try
            {
                // strNode is an XPath expression. If it matches nothing, xmlNd is null and the
                // NullReferenceException escapes, since only XmlException is caught. A node that
                // exists but lacks the attribute yields an empty string.
                XmlNode xmlNd = xmlDoc.SelectSingleNode(strNode);
                XmlAttributeCollection xmlAttrCollect = xmlNd.Attributes;
                for (int k = 0; k < xmlAttrCollect.Count; k++)
                {
                    if (xmlAttrCollect.Item(k).Name == strAttribute) xmlNodeValue = xmlAttrCollect.Item(k).Value;
                }
            }
            catch (XmlException XmlEx)
            {
                throw XmlEx;
            }
            return xmlNodeValue;
        }


        /// <summary>
        /// 获取指定XML节点的值
        /// </summary>
        /// <param name="strNode">节点路径，类型：string</param>
        /// <returns>节点的值；类型：string</returns>
        public static string GetXmlNodeValue(string strNode)
        {
            string strXmlNodeValue = string.Empty;
            try
            {
                // An XmlException is only written to the console and the empty string returned. A
                // path with no match still throws NullReferenceException.
                XmlNode XmlNd = xmlDoc.SelectSingleNode(strNode);
                strXmlNodeValue = XmlNd.InnerText;
            }
            catch (XmlException Xmlex)
            {
                System.Console.WriteLine(Xmlex.Message);
            }
            return strXmlNodeValue;
        }


        /// <summary>
        /// 设置指定的XML节点的值
        /// </summary>
        /// <param name="xmlNodePath">节点路径，类型：string</param>
        /// <param name="xmlNodeValue">节点的值；类型：string</param>
        public static void SetXmlNodeValue(string xmlNodePath, string xmlNodeValue)
        {
            try
            {
                XmlNode xmlNd = xmlDoc.SelectSingleNode(xmlNodePath);
                // Assigning InnerText replaces all child nodes of the target, including child
                // elements, with one text node.
                xmlNd.InnerText = xmlNodeValue;
            }
            catch (XmlException Xmlex)
            {
                throw Xmlex;
            }
        }

        /// <summary>
        /// 设置指定XML节点的属性值
        /// </summary>
        /// <param name="xmlNodePath">节点路径，类型：string</param>
        /// <param name="xmlNodeAttribute">节点属性，类型：string</param>
        /// <param name="xmlNodeAttributeValue">节点属性值，类型：string</param>
        public static void SetXmlNodeValue(string xmlNodePath, string xmlNodeAttribute, string xmlNodeAttributeValue)
        {
            try
            {
                XmlNode xmlNd = xmlDoc.SelectSingleNode(xmlNodePath);
                XmlAttributeCollection xmlAttrCollect = xmlNd.Attributes;
                // Only an existing attribute is changed. When none has that name, the loop ends
                // without effect and no attribute is created.
                for (int k = 0; k < xmlAttrCollect.Count; k++)
                {
                    if (xmlAttrCollect.Item(k).Name == xmlNodeAttribute)
                    {
                        xmlAttrCollect.Item(k).Value = xmlNodeAttributeValue;
                        break;
                    }
                }
            }
            catch (XmlException Xmlex)
            {
                throw Xmlex;
            }
        }

        /// <summary>
        /// 获取XML文档的根节点
        /// </summary>
        /// <returns></returns>
        public static XmlNode GetXmlRoot()
        {
            return xmlDoc.DocumentElement;
        }

        /// <summary>
        /// 为指定节点添加父节点
        /// </summary>
        /// <param name="parentNode">父节点路径，类型：string</param>
        public static void AddParentNode(string parentNode)
        {
            XmlNode xmlRootNode = GetXmlRoot();
            // The argument is used as the element name, not resolved as a path. The new element is
            // appended as the last child of the document root.
            XmlNode xmlParentNode = xmlDoc.CreateElement(parentNode);
            xmlRootNode.AppendChild(xmlParentNode);
        }

        /// <summary>
        /// 为指定节点添加子节点
        /// </summary>
        /// <param name="parentNodePath">父节点路径，类型：string</param>
        /// <param name="childNodePath">子节点路径，类型：string</param>
        public static void AddChildNode(string parentNodePath, string childNodePath)
        {
            XmlNode xmlNd = xmlDoc.SelectSingleNode(parentNodePath);
            // Only the parent is resolved by XPath; the second argument becomes the new element's
            // name.
            XmlNode xmlChildNode = xmlDoc.CreateElement(childNodePath);
            xmlNd.AppendChild(xmlChildNode);
        }

        /// <summary>
        /// 向指定节点添加属性
        /// </summary>
        /// <param name="NodePath">节点路径，类型：string</param>
        /// <param name="NodeAttribute">属性名，类型：string</param>
        public static void AddAttribute(string NodePath, string NodeAttribute)
        {
            // The attribute is created with an empty value. Appending one whose name already
            // exists on the node replaces the old attribute, so its value is cleared.
            XmlAttribute xmlAttr = xmlDoc.CreateAttribute(NodeAttribute);
            XmlNode xmlNd = xmlDoc.SelectSingleNode(NodePath);
            xmlNd.Attributes.Append(xmlAttr);
        }

        /// <summary>
        /// 从XML中删除指定的属性
        /// </summary>
        /// <param name="NodePath">节点名，类型：string</param>
        /// <param name="NodeAttribute">属性，类型：string</param>
        /// <param name="NodeAttributeValue">属性值，类型：string</param>
        public static void DeleteAttribute(string NodePath, string NodeAttribute, string NodeAttributeValue)
        {
            // Every child is cast to XmlElement, so a text or comment child of the target makes
            // this throw. Only the attribute is removed from matching children; the children
            // themselves stay.
            XmlNodeList xmlNdList = xmlDoc.SelectSingleNode(NodePath).ChildNodes;
            foreach (XmlNode xmlNd in xmlNdList)
            {
                XmlElement xmlElemt = (XmlElement)xmlNd;
                if (xmlElemt.GetAttribute(NodeAttribute) == NodeAttributeValue)
                {
                    xmlElemt.RemoveAttribute(NodeAttribute);
                }
            }
        }


        /// <summary>
        /// 更改XML文档后，保存XML文档
        /// </summary>
        public static void SaveXmlDocument()
        {
            try
            {
                // Only an XmlException is logged before being rethrown. Other failures, such as
                // file access errors, propagate without a log entry.
                xmlDoc.Save(XmlFileName);
            }
            catch (XmlException ex)
            {
                //写日志信息文件
                ExceptionLogWriter.WriterLog("XML文件保存", ex);
                throw ex;
            }
        }

        /// <summary>
        /// 保存XML文档到临时文件夹
        /// </summary>
        /// <param name="tempXMLFilePath"></param>
        public static void SaveXmlDocument(string tempXMLFilePath)
        {
            try
            {
                // Writes a copy to the given path without changing XmlFileName, so later
                // parameterless saves still go to the loaded file.
                xmlDoc.Save(tempXMLFilePath);
            }
            catch (XmlException ex)
            {
                throw ex;
            }
        }

        #region 查询存取XML文档节点
        // 查询存取XML文档节点
        public static void QueryXMLDocNode(string XmlNodeName, ref XmlNode RNode)
        {
            // Matching is case-insensitive and starts below the root, so the root element itself
            // is never found. The loop breaks only on a direct child match; after a nested match
            // it continues, so a later sibling's subtree can overwrite RNode. RNode is never
            // reset, so callers pass null to detect no match, as DeleteXmlNode does.
            if (xmlDoc == null) return;
            XmlNodeList NodeList = xmlDoc.DocumentElement.ChildNodes;
            foreach(XmlNode node in NodeList)
            {
                if (node.NodeType == XmlNodeType.Comment)
                    continue;
                // Any non-comment child of the root is cast to XmlElement, so a text or
                // processing-instruction node directly under the root makes this throw.
                XmlElement rootElement = (XmlElement)node;
                if (rootElement.Name.ToLower() == XmlNodeName.ToLower())
                {
                    RNode = node;
                    break;
                }
                if (node.HasChildNodes)
                {
                    QueryXMLDocChildNode(node, XmlNodeName, ref RNode);
                }
            }
        }

        // 查询存取XML文档的子节点
        public static void QueryXMLDocChildNode(XmlNode pXmlNode, string XmlNodeName, ref XmlNode RNode)
        {
            if (pXmlNode == null) return;
            foreach(XmlNode ch in pXmlNode.ChildNodes)
            {
                if (ch.NodeType == XmlNodeType.Comment)
                    continue;
                // ch.Name is compared without a cast here, so text nodes are tested by their name,
                // #text, rather than throwing.
                if (ch.Name.ToLower() == XmlNodeName.ToLower())
                {
                    RNode = ch;
                    break;
                }
                // The break above leaves only this level; the caller's loop then continues with
                // its next sibling.
                QueryXMLDocChildNode(ch, XmlNodeName, ref RNode);
            }
        }
        #endregion 查询存取XML文档节点

        #region 删除XML文档
        // 删除XML文档
        public static void DeleteXmlNode(string XmlNodeName)
        {
            XmlNode node = null;
            // The removal is saved at once to XmlFileName, unlike the other edit helpers, which
            // leave the document unsaved.
            QueryXMLDocNode(XmlNodeName, ref node);
            if (node != null)
            {
                if (node.ParentNode != null)
                {
                    node.ParentNode.RemoveChild(node);
                    SaveXmlDocument();
                }
            }
        }

        /// <summary>
        /// 根据节点属性反查对应节点，然后删除对应的节点
        /// </summary>
        /// <param name="CurXmlNode"></param>
        /// <param name="sValue1"></param>
        /// <param name="sValue2"></param>
        /// <param name="sValue3"></param>
        /// <returns></returns>
        public static bool FromAttrValue_ToDeleteNode(XmlNode CurXmlNode, string sValue1, string sValue2, string sValue3)
        {
            // The matching element is removed from its parent, and the change is not saved. The
            // method returns true whether or not anything matched. It returns false only when the
            // node is not an element and the cast throws.
            bool blel = true;
            if (CurXmlNode == null) return blel;
            if (CurXmlNode.NodeType == XmlNodeType.Comment) return blel;
            try
            {
                XmlElement xmlElemt = (XmlElement)CurXmlNode;
                // itm_guid, str_type and str_name together form the item key also used by
                // FromNodeAttrValueIsExist and IsItemNodeByAttribute. Comparison is ordinal and
                // case-sensitive.
                if (xmlElemt.GetAttribute("itm_guid") == sValue1 && xmlElemt.GetAttribute("str_type") == sValue2 && xmlElemt.GetAttribute("str_name") == sValue3)
                {
                    CurXmlNode.ParentNode.RemoveChild(CurXmlNode);
                }
                blel = true;
            }
            catch
            {
                blel = false;
            }
            return blel;
        }
        #endregion 删除XML文档

        /// <summary>
        /// 在父节点下面添加一个节点
        /// </summary>
        /// <param name="ParentXmlNode">父节点</param>
        /// <param name="sPXEName">节点名</param>
        /// <returns></returns>
        public static XmlNode AddXmlElement(XmlNode ParentXmlNode, string sPXEName)
        {
            XmlNode newNode = null;
            try
            {
                // Any failure, such as a null parent or an invalid element name, is swallowed and
                // shows up only as a null return.
                XmlElement newNodes = xmlDoc.CreateElement(sPXEName);
                ParentXmlNode.AppendChild(newNodes);
                newNode = newNodes;
            }
            catch
            {

            }

            return newNode;
        }

        /// <summary>
        /// 获得XML文件的某个节点的属性值
        /// </summary>
        /// <param name="XmlNode">XML节点</param>
        /// <param name="_sListAttrValue">属性列表</param>
        /// <returns></returns>
        public static bool GetXml_AttrCompValue(XmlNode XmlNode, ref List<string> _sListAttrValue)
        {
            bool blel = false;
            XmlElement xmlElemt;
            try
            {
                // The cast runs before Clear, so a non-element node leaves the caller's list
                // untouched and returns false. A null node passes the cast and clears the list,
                // then fails on GetAttribute and also returns false.
                xmlElemt = (XmlElement)XmlNode;
                _sListAttrValue.Clear();
                for (int i = 0; i < XMLBaseData.PBSAttrList.Count; i++)
                {
                    // Missing attributes are added as empty strings, so on success the list has
                    // exactly one entry per PBSAttrList name.
                    _sListAttrValue.Add(xmlElemt.GetAttribute(XMLBaseData.PBSAttrList[i]));
                }
                blel = true;
            }
            catch
            {

            }
            return blel;
        }

        /// <summary>
        /// 在父节点下面添加一个带有属性节点
        /// </summary>
        /// <param name="ParentXmlNode">父节点</param>
        /// <param name="sPXEName">节点名</param>
        /// <param name="sListAttrName">节点属性名称列表</param>
        /// <param name="_sListAttrValue">节点属性值列表</param>
        /// <returns></returns>
        public static XmlNode AddXmlE_Attribute(XmlNode ParentXmlNode, string sPXEName, List<string> sListAttrName, List<string> _sListAttrValue)
        {
            XmlNode nodes = null;
            try
            {
                XmlElement xmlElemt = xmlDoc.CreateElement(sPXEName);
                //添加属性信息
                for (int i = 0; i < sListAttrName.Count; i++)
                {
                    // Names and values are paired by index. If the value list is shorter, the
                    // indexer throws, the exception is swallowed and null is returned; the element
                    // is never appended, so the parent is unchanged.
                    xmlElemt.SetAttribute(sListAttrName[i], _sListAttrValue[i]);
                }
                ParentXmlNode.AppendChild(xmlElemt);
                nodes = xmlElemt;
            }
            catch
            {

            }
            return nodes;
        }

        /// <summary>
        /// 在父节点下面添加一个属性节点
        /// </summary>
        /// <param name="ParentXmlNode">父节点</param>
        /// <param name="sPXEName">节点名</param>
        /// <param name="sPropName">属性名</param>
        /// <param name="sPropNameValue">属性值</param>
        /// <returns></returns>
        public static XmlNode AddXmlSamp_Attribute(XmlNode ParentXmlNode, string sPXEName, string sPropName, string sPropNameValue)
        {
            XmlNode xNode = null;
            try
            {
                // Same pattern for a single attribute: a failure returns null and leaves the
                // parent unchanged.
                XmlElement xmlElemt = xmlDoc.CreateElement(sPXEName);
                //添加属性信息
                xmlElemt.SetAttribute(sPropName, sPropNameValue);
                ParentXmlNode.AppendChild(xmlElemt);
                xNode = xmlElemt;
            }
            catch
            {

            }
            return xNode;
        }

        /// <summary> 
        /// 根据属性获得节点
        /// </summary> 
        /// <param name="node">XmlNode </param> 
        /// <param name="SAttrName">SAttrName</param> 
        /// <param name="strAttrValue">strAttrValue</param>
        public static XmlNode IsNodesByAttribute(XmlNode node, string SAttrName, string strAttrValue)
        {
            // Walks the document in pre-order from node onward, not just within node's subtree: it
            // descends to the first child, else moves to the next sibling, else climbs until an
            // ancestor has a next sibling. Each step is a further recursive call, so stack depth
            // grows with the number of nodes visited.
            if (node == null)
            {
                return null;
            }
            if (node.Attributes != null)
            {
                // A non-null Attributes collection marks an element here. The same GetAttribute
                // test is repeated once per attribute, so an element with no attributes is never
                // tested.
                XmlElement xmlElemt = (XmlElement)node;
                //是一个属性节点
                for (int i = 0; i < node.Attributes.Count; i++)
                {
                    if (xmlElemt.GetAttribute(SAttrName) == strAttrValue)
                    {
                        return node;
                    }
                }
            }
            //是一个Element
            if (node.HasChildNodes)
            {
                return IsNodesByAttribute(node.FirstChild, SAttrName, strAttrValue);

            }
            if (node.NextSibling != null)
            {
                node = node.NextSibling;

            }
            else
            {
                // Example: for a last child whose parent is also a last child, the loop climbs
                // twice and continues with the grandparent's next sibling. At the top, both
                // ParentNode and NextSibling are null, so node becomes null and the next call
                // returns null.
                while ((node.ParentNode != null && node.NextSibling == null))
                {
                    //当某个节点的父节点存在并且其父节点的下一个兄弟节点不存在时
                    node = node.ParentNode;
                }
                node = node.NextSibling;
            }
            return IsNodesByAttribute(node, SAttrName, strAttrValue);
        }

        /// <summary>
        /// 根据com_guid从当前节点查找节点到XmlNode中
        /// </summary>
        /// <param name="node"></param>
        /// <param name="scom_guid"></param>
        /// <param name="xNode"></param>
        public static void FromNodeAttrValueIsExistcom_guid(XmlNode node, string scom_guid, ref XmlNode xNode)
        {
            // Checks the direct children of node for a matching com_guid. For a child with
            // children it calls the recursive helper with node itself, so the whole subtree of
            // node is searched; xNode may be set by that deeper search while the loop continues.
            if (node == null) return;
            if (node.NodeType == XmlNodeType.Comment) return;
            XmlNodeList tempList = node.ChildNodes;
            for (int i = 0; i < tempList.Count; i++)
            {
                XmlNode tempXmlND = tempList[i];
                if (tempXmlND.NodeType == XmlNodeType.Comment) continue;
                // Every non-comment child must be an element; a text child makes this cast throw.
                XmlElement xmlElemt = (XmlElement)tempXmlND;
                if (xmlElemt.GetAttribute("com_guid") == scom_guid)
                {
                    xNode = tempXmlND;
                    break;
                }
                if (tempXmlND.HasChildNodes)
                {
                    QueryXMLDocNodeAttrValuecom_guid(node, scom_guid, ref xNode);
                }
            }
        }
        /// <summary>
        /// 根据com_guid从当前节点查找节点到XmlNode中
        /// </summary>
        /// <param name="pXmlNode"></param>
        /// <param name="scom_guid"></param>
        /// <param name="xmlNode"></param>
        public static void QueryXMLDocNodeAttrValuecom_guid(XmlNode pXmlNode, string scom_guid, ref XmlNode xmlNode)
        {
            // Recursive search on com_guid with the same shape as QueryXMLDocChildNode. The break
            // leaves only the current level, so a later match elsewhere can overwrite xmlNode, and
            // xmlNode is left unchanged when nothing matches.
            if (pXmlNode == null) return;
            if (pXmlNode.NodeType == XmlNodeType.Comment) return;
            if (!pXmlNode.HasChildNodes) return;
            foreach (XmlNode ch in pXmlNode.ChildNodes)
            {
                if (ch.NodeType == XmlNodeType.Comment) continue;
                XmlElement xmlElemt = (XmlElement)ch;
                if (xmlElemt.GetAttribute("com_guid") == scom_guid)
                {
                    xmlNode = ch;
                    break;
                }
                QueryXMLDocNodeAttrValuecom_guid(ch, scom_guid, ref xmlNode);
            }
        }

        /// <summary>
        /// 根据节点属性查找对应的节点
        /// </summary>
        /// <param name="node"></param>
        /// <param name="sValue1"></param>
        /// <param name="sValue2"></param>
        /// <param name="sValue3"></param>
        /// <param name="xNode"></param>
        public static void FromNodeAttrValueIsExist(XmlNode node, string sValue1, string sValue2, string sValue3, ref XmlNode xNode)
        {
            if (node == null) return;
            if (node.NodeType == XmlNodeType.Comment) return;
            XmlNodeList tempList = node.ChildNodes;
            for (int i = 0; i < tempList.Count; i++)
            {
                XmlNode tempXmlND = tempList[i];
                if (tempXmlND.NodeType == XmlNodeType.Comment) continue;
                XmlElement xmlElemt = (XmlElement)tempXmlND;
                // All three of itm_guid, str_type and str_name must match exactly for a child to
                // be reported.
                if (xmlElemt.GetAttribute("itm_guid") == sValue1 && xmlElemt.GetAttribute("str_type") == sValue2 && xmlElemt.GetAttribute("str_name") == sValue3)
                {
                    xNode = tempXmlND;
                    break;
                }
                if (tempXmlND.HasChildNodes)
                {
                    // node, not the child, is passed here, so the deep search covers node's whole
                    // subtree.
                    QueryXMLDocNodeAttrValue(node, sValue1, sValue2, sValue3, ref xNode);
                }
            }
        }

        /// <summary>
        /// Recursive helper for FromNodeAttrValueIsExist, using the three-attribute item key with
        /// the same ref and break behaviour as the com_guid helper.
        /// </summary>
        public static void QueryXMLDocNodeAttrValue(XmlNode pXmlNode, string sValue1, string sValue2, string sValue3, ref XmlNode xmlNode)
        {
            if (pXmlNode == null) return;
            if (pXmlNode.NodeType == XmlNodeType.Comment) return;
            if (!pXmlNode.HasChildNodes) return;
            foreach (XmlNode ch in pXmlNode.ChildNodes)
            {
                if (ch.NodeType == XmlNodeType.Comment) continue;
                XmlElement xmlElemt = (XmlElement)ch;
                if (xmlElemt.GetAttribute("itm_guid") == sValue1 && xmlElemt.GetAttribute("str_type") == sValue2 && xmlElemt.GetAttribute("str_name") == sValue3)
                {
                    xmlNode = ch;
                    break;
                }
                QueryXMLDocNodeAttrValue(ch, sValue1, sValue2, sValue3, ref xmlNode);
            }
        }

        /// <summary> 
        /// 获得PBS树节点
        /// </summary> 
        /// <param name="node">XmlNode </param>
        public static XmlNode IsItemNodeByAttribute(XmlNode node, string sValue1, string sValue2, string sValue3)
        {
            if (node == null)
            {
                return null;
            }
            if (node.Attributes != null)
            {
                // Unlike IsNodesByAttribute, the node type is checked before the cast and the test
                // runs once. Text and comment nodes are passed over instead of being cast.
                if (node.NodeType == XmlNodeType.Element)
                {
                    XmlElement xmlElemt = (XmlElement)node;
                    if (xmlElemt.GetAttribute("itm_guid") == sValue1 && xmlElemt.GetAttribute("str_type") == sValue2 && xmlElemt.GetAttribute("str_name") == sValue3)
                    {
                        return node;
                    }
                }
            }
            if (node.HasChildNodes)
            {
                return IsItemNodeByAttribute(node.FirstChild, sValue1, sValue2, sValue3);

            }
            if (node.NextSibling != null)
            {
                node = node.NextSibling;

            }
            else
            {
                // Same climb as in IsNodesByAttribute: when no ancestor has a next sibling, the
                // walk ends with null, which the next call returns.
                while (node.ParentNode != null && node.NextSibling == null)
                {
                    node = node.ParentNode;
                }
                node = node.NextSibling;
            }
            return IsItemNodeByAttribute(node, sValue1, sValue2, sValue3);
        }
    }
}
