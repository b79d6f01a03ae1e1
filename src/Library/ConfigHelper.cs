/*
 * Saves settings objects as XML files in the application's base directory and reads plain-text
 * word lists. GetConfig and UpdateConfig both build the file name with GetConfigPath, so an object
 * saved with UpdateConfig<T> is the one GetConfig<T> reads back. If no file exists, a new default
 * instance is returned. ReadFile and ReadFileDic parse keyword files one line at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DradeZo.MircoEditor.Library
{
    /// <summary>
    /// 配置与词典读写
    /// </summary>
    public static class ConfigHelper
    {
        /// <summary>
        /// 读取程序目录下保存的配置，没有配置文件时返回新的配置
        /// </summary>
        /// <typeparam name="T">配置类型</typeparam>
        /// <returns></returns>
        public static T GetConfig<T>() where T : new()
        {
            var path = GetConfigPath<T>();
            if (!File.Exists(path))
            {
                return new T();
            }
            using (var stream = File.OpenRead(path))
            {
                // No exception is caught here, so if the file exists but is not valid XML for T,
                // the serializer's exception reaches the caller instead of falling back to
                // defaults.
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }

        /// <summary>
        /// 保存配置到程序目录
        /// </summary>
        /// <typeparam name="T">配置类型</typeparam>
        /// <param name="info">配置</param>
        public static void UpdateConfig<T>(T info)
        {
            // File.Create replaces any existing file of that name, so the previous settings are
            // overwritten rather than merged.
            using (var stream = File.Create(GetConfigPath<T>()))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, info);
            }
        }

        /// <summary>
        /// 配置文件路径
        /// </summary>
        /// <typeparam name="T">配置类型</typeparam>
        /// <returns></returns>
        private static string GetConfigPath<T>()
        {
            // Only the short type name is used, so an EditorConfig type maps to
            // "<base>EditorConfig.xml". Two types with the same name in different namespaces would
            // share one file.
            return AppDomain.CurrentDomain.BaseDirectory + typeof(T).Name + ".xml";
        }

        /// <summary>
        /// 读取关键字词典，每行一个关键字
        /// </summary>
        /// <param name="path">词典路径</param>
        /// <returns></returns>
        public static List<string> ReadFile(string path)
        {
            var list = new List<string>();
            foreach (var line in File.ReadAllLines(path))
            {
                // Lines are trimmed and whitespace-only lines are skipped. Duplicate words are
                // kept.
                var word = line.Trim();
                if (word.Length > 0)
                {
                    list.Add(word);
                }
            }
            return list;
        }

        /// <summary>
        /// 读取高亮词典，每行一个"关键字,颜色"
        /// </summary>
        /// <param name="path">词典路径</param>
        /// <returns></returns>
        public static Dictionary<string, string> ReadFileDic(string path)
        {
            var dic = new Dictionary<string, string>();
            foreach (var line in File.ReadAllLines(path))
            {
                // The line is split on every comma, but only the first two fields are used. For
                // example, "if,#FF0000,x" gives key "if" and value "#FF0000".
                var pair = line.Split(',');
                if (pair.Length < 2 || pair[0].Trim().Length == 0 || pair[1].Trim().Length == 0)
                {
                    continue;
                }
                // The indexer is used instead of Add, so a repeated key overwrites the earlier
                // colour rather than throwing.
                dic[pair[0].Trim()] = pair[1].Trim();
            }
            return dic;
        }
    }
}
