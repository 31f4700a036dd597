/*
 * Exception that carries a name, logistic text and reference, which are also joined into the
 * message as "name: logistic refx".
 */
using System;

namespace Dot.StreamObject
{
    public class LogisticException : Exception
    {
        public string Name;
        public string Logistic;
        public string Refx;

        public LogisticException(string cName, string cLogistic, string cRefx)
            : base(cName + ": " + cLogistic + " " + cRefx)
        {
            Name = cName;
            Logistic = cLogistic;
            Refx = cRefx;
        }
    }
}
