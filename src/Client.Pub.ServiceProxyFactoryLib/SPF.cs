/*
 * Reads a full type name from appSettings under the service key and creates an instance of it with
 * its parameterless constructor, cast to T.
 */
using System;
using System.Configuration;

namespace Client.Pub.ServiceProxyFactoryLib
{
    /// <summary>
    /// 服务代理工厂
    /// </summary>
    public class SPF
    {
        /// <summary>
        /// 创建主程序配置（appSettings）中该服务名对应的类型
        /// </summary>
        public static T Create<T>(string serviceName)
        {
            // Type.GetType with throwOnError true throws when the name cannot be resolved, and a
            // missing key gives a null name, which also throws.
            return (T)Activator.CreateInstance(Type.GetType(ConfigurationManager.AppSettings[serviceName], true));
        }
    }
}
