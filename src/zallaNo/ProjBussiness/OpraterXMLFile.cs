/*
 * Adds one selected item to selpara.xml in a bctxt folder under the parent of the startup folder.
 * WriteMaterielXMLFile loads the file, uses IsNodeEQPMSEL to remove the first EQPMSEL child under
 * the WELREVEL_SEL root, then appends a new EQPMSEL holding one ITEMSEL with five attributes taken
 * in list order, and saves. Failures are shown in a message box and return false.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;

namespace zallaNo.ProjBussiness
{
    class OpraterXMLFile
    {
        public static bool WriteMaterielXMLFile(List<String> strList)
        {
            bool b = false;
            string sFileName = System.Windows.Forms.Application.StartupPath;
            // For a startup path like …\app\bin, cutting after the last separator leaves …\app\,
            // so the file sought is …\app\bctxt\selpara.xml.
            int i = sFileName.LastIndexOf(Path.DirectorySeparatorChar);
            sFileName = sFileName.Substring(0, i + 1);
            sFileName = sFileName + "bctxt\\selpara.xml";
            if (!File.Exists(sFileName))
            {
                System.Windows.Forms.MessageBox.Show("错误：selpara.xml文件路径不存在！");
                return false;
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            // Load runs outside the try, so an unreadable file throws to the caller instead of
            // showing the message below.
            xmlDoc.Load(sFileName);
            try
            {
            XmlNode rNode = xmlDoc.SelectSingleNode("WELREVEL_SEL");
            if (!IsNodeEQPMSEL(rNode)) 
            {
                return false;
            }
                XmlElement rElement = xmlDoc.CreateElement("EQPMSEL");
                XmlElement aaElement = xmlDoc.CreateElement("ITEMSEL");
                // strList needs at least five entries; fewer throw an out-of-range error, which
                // the catch shows before the method returns false.
                aaElement.SetAttribute("PBS_GUID", strList[0]);
                aaElement.SetAttribute("ITM_GUID", strList[1]);
                aaElement.SetAttribute("CODE", strList[2]);
                aaElement.SetAttribute("NAME", strList[3]);
                aaElement.SetAttribute("COUNT", strList[4]);
                rElement.AppendChild(aaElement);
                rNode.AppendChild(rElement);
                xmlDoc.Save(sFileName);
                b = true;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("错误：selpara.xml文件写入失败！" + ex.Message);
            }
            return b;
        }
        //检查节点是否是"EQPMSEL"，如果是则删除因为"EQPMSEL"节点没有关闭引起的
        private static bool IsNodeEQPMSEL(XmlNode PNode)
        {
            // A root with no children has nothing to remove.
            if (!PNode.HasChildNodes) return true;
            try
            {
                foreach (XmlNode colP in PNode.ChildNodes)
                {
                    if (colP.Name == "EQPMSEL")
                    {
                        PNode.RemoveChild(colP);
                        // Stopping right after the removal means only the first EQPMSEL goes, and
                        // the loop never goes on over the changed child list.
                        break;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
