// Stand-in for the Firebase analytics service: events and user properties are recorded in
// memory (and logged); nothing is sent.
using System.Collections.Generic;
using UnityEngine;

namespace Firebase.Analytics
{
    public class Parameter
    {
        public readonly string Name;
        public readonly object Value;

        public Parameter(string parameterName, string parameterValue) { Name = parameterName; Value = parameterValue; }
        public Parameter(string parameterName, long parameterValue) { Name = parameterName; Value = parameterValue; }
        public Parameter(string parameterName, double parameterValue) { Name = parameterName; Value = parameterValue; }
    }

    public static class FirebaseAnalytics
    {
        public const string EventEcommercePurchase = "purchase";
        public const string ParameterTransactionID = "transaction_id";
        public const string ParameterValue = "value";
        public const string ParameterCurrency = "currency";
        public const string ParameterItemID = "item_id";
        public const string ParameterPrice = "price";
        public const string ParameterQuantity = "quantity";

        /// <summary>
        /// These three fields have no counterpart in Firebase's FirebaseAnalytics; they hold what
        /// was logged and set so that it can be read back.
        /// </summary>
        public static readonly List<string> events = new List<string>();
        public static readonly Dictionary<string, string> userProperties = new Dictionary<string, string>();
        public static string userId;

        public static void LogEvent(string name, params Parameter[] parameters)
        {
            string e = name;
            foreach (Parameter p in parameters) e += " " + p.Name + "=" + p.Value;
            events.Add(e);
            Debug.Log("Analytics: " + e);
        }

        public static void LogEvent(string name, string parameterName, string parameterValue)
        {
            LogEvent(name, new Parameter(parameterName, parameterValue));
        }

        public static void SetUserId(string id)
        {
            userId = id;
        }

        public static void SetUserProperty(string name, string property)
        {
            userProperties[name] = property;
        }
    }
}
