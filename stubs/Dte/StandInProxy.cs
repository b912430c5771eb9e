// Stand-in for Visual Studio's DTE automation object (EnvDTE): a transparent proxy that answers
// only the interface members given to it and throws NotSupportedException for every other one.
using System;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace DteStandIn
{
    /// <summary>
    /// Answers calls on one EnvDTE interface from a table keyed by the member's method name
    /// ("get_Name", "GetEnumerator", "Item", ...).
    /// </summary>
    public sealed class StandInProxy : RealProxy
    {
        private readonly Type interfaceType;
        private readonly Dictionary<string, Func<object[], object>> members;

        private StandInProxy(Type interfaceType, Dictionary<string, Func<object[], object>> members)
            : base(interfaceType)
        {
            this.interfaceType = interfaceType;
            this.members = members;
        }

        /// <summary>Creates an object of interface T that answers the given members.</summary>
        public static T Create<T>(Dictionary<string, Func<object[], object>> members) where T : class
        {
            return (T)new StandInProxy(typeof(T), members).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            Func<object[], object> member;
            if (members.TryGetValue(call.MethodName, out member))
            {
                return new ReturnMessage(member(call.Args), null, 0, call.LogicalCallContext, call);
            }
            return new ReturnMessage(new NotSupportedException("The DTE stand-in does not answer " + interfaceType.Name + "." + call.MethodName + "."), call);
        }
    }
}
