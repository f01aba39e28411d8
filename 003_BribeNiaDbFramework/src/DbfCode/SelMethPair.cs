namespace DbfCode
{
    using ObleRen;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One imported method with the name of the class it belongs to. A list of these crosses the
    /// application domain boundary in place of the dictionary of methods by class name.
    /// </summary>
    [Serializable]
    public class SelMethPair
    {
        public string ClassName;
        public SelectedMethod Method;

        public static void ToList(Dictionary<string, List<SelectedMethod>> methods, List<SelMethPair> list)
        {
            foreach (KeyValuePair<string, List<SelectedMethod>> kvp in methods)
            {
                foreach (SelectedMethod method in kvp.Value)
                {
                    SelMethPair pair = new SelMethPair();
                    pair.ClassName = kvp.Key;
                    pair.Method = method;
                    list.Add(pair);
                }
            }
        }

        public static void ToDic(Dictionary<string, List<SelectedMethod>> methods, List<SelMethPair> list)
        {
            if (list == null)
                return;
            foreach (SelMethPair pair in list)
            {
                if (!methods.ContainsKey(pair.ClassName))
                    methods.Add(pair.ClassName, new List<SelectedMethod>());
                methods[pair.ClassName].Add(pair.Method);
            }
        }
    }
}
