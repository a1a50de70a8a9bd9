/*
 * Builds a LevelInfo from a level's XML text asset, reading each setting from a fixed path under
 * /data and keeping the LevelInfo default wherever an element is missing. Money, weapon
 * availability, level number, lives and star thresholds come from integer attributes. An element
 * that exists but lacks its attribute, or holds non-numeric text, makes the call throw. Weapon
 * costs, wave and maxWave are not read here and stay 0.
 */
using System.Xml;
using UnityEngine;

public class LevelUtils {

    public static LevelInfo GetLevelInfo(TextAsset textAsset) {
        LevelInfo info = new LevelInfo();

        XmlDocument xmlDocument = new XmlDocument();
        xmlDocument.LoadXml(textAsset.text);

        XmlNode node = null;

        node = xmlDocument.SelectSingleNode("/data/starting_mouney");
        if (node != null) {
            info.treasure = System.Convert.ToInt32(node.Attributes["amount"].Value);
        }
        
        // Any difficulty other than 1 uses expert_starting_mouney when that element is present,
        // overriding the amount read above; without it the normal amount stays.
        if (PlayerStats.Instance.Difficulty != 1)
        {
            node = xmlDocument.SelectSingleNode("/data/expert_starting_mouney");
            if (node != null)
            {
                info.treasure = System.Convert.ToInt32(node.Attributes["amount"].Value);
            }
        }

        node = xmlDocument.SelectSingleNode("/data/heavy_gun");
        if (node != null)
        {
            // Only the value 1 makes a weapon available, so 0 and 2 both mean unavailable. If its
            // element is absent, the heavy gun stays available and the other weapons stay
            // unavailable.
            info.heavyGunAvailable = System.Convert.ToInt32(node.Attributes["available"].Value) == 1;
        }

        node = xmlDocument.SelectSingleNode("/data/cannon");
        if (node != null)
        {
            info.cannonAvailable = System.Convert.ToInt32(node.Attributes["available"].Value) == 1;
        }

        node = xmlDocument.SelectSingleNode("/data/artillery");
        if (node != null)
        {
            info.artilleryAvailable = System.Convert.ToInt32(node.Attributes["available"].Value) == 1;
        }

        node = xmlDocument.SelectSingleNode("/data/flak_cannon");
        if (node != null)
        {
            info.flakCannonAvailable = System.Convert.ToInt32(node.Attributes["available"].Value) == 1;
        }

        node = xmlDocument.SelectSingleNode("/data/tesla");
        if (node != null)
        {
            info.teslaAvailable = System.Convert.ToInt32(node.Attributes["available"].Value) == 1;
        }

        node = xmlDocument.SelectSingleNode("/data/level");
        if (node != null) {
            info.level = System.Convert.ToInt32(node.Attributes["number"].Value);
        }

        node = xmlDocument.SelectSingleNode("/data/lives");
        if (node != null) {
            // Current and maximum lives both start at the same number.
            info.lives = System.Convert.ToInt32(node.Attributes["number"].Value);
            info.maxLives = System.Convert.ToInt32(node.Attributes["number"].Value);
        }

        // Any star threshold not given in the file keeps its default of 10000.
        node = xmlDocument.SelectSingleNode("/data/stars3");
        if (node != null) {
            info.stars3 = System.Convert.ToInt32(node.Attributes["number"].Value);
        }

        node = xmlDocument.SelectSingleNode("/data/stars2");
        if (node != null) {
            info.stars2 = System.Convert.ToInt32(node.Attributes["number"].Value);
        }

        node = xmlDocument.SelectSingleNode("/data/stars1");
        if (node != null) {
            info.stars1 = System.Convert.ToInt32(node.Attributes["number"].Value);
        }

        return info;
    }

}
