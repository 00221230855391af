// Stand-in for the RIA Services HTTP endpoint (System.ServiceModel.DomainServices.Hosting): serves
// GET <site>/<DomainServiceClass>.svc/<Operation>?<parameter>=<value>... as JSON. AuthenticationBase services' Login
// marks the session as logged in; a service with [RequiresAuthentication] answers 401 to a session that is not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Json;
using System.Security.Principal;
using System.ServiceModel.DomainServices.Server;
using System.ServiceModel.DomainServices.Server.ApplicationServices;
using System.Web;
using System.Web.SessionState;

namespace System.ServiceModel.DomainServices.Hosting
{
    public class DomainServiceHttpHandler : IHttpHandler, IRequiresSessionState
    {
        const string UserKey = "RiaServices.User";

        public bool IsReusable { get { return true; } }

        public void ProcessRequest(HttpContext context)
        {
            string serviceName = Path.GetFileNameWithoutExtension(context.Request.FilePath);
            string operation = context.Request.PathInfo.Trim('/');
            if (operation.Length == 0)
                operation = context.Request.QueryString["op"] ?? "";
            Type type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch { return new Type[0]; } })
                .FirstOrDefault(t => t.Name == serviceName && typeof(DomainService).IsAssignableFrom(t) && !t.IsAbstract);
            MethodInfo method = type == null ? null : type.GetMethods().FirstOrDefault(m => m.Name == operation && m.DeclaringType != typeof(DomainService));
            if (method == null)
            {
                context.Response.StatusCode = 404;
                return;
            }
            string user = context.Session[UserKey] as string;
            if (user == null && type.GetCustomAttributes(typeof(RequiresAuthenticationAttribute), true).Length > 0)
            {
                context.Response.StatusCode = 401;
                return;
            }

            object[] args = method.GetParameters().Select(p => Convert(context.Request.QueryString[p.Name], p.ParameterType)).ToArray();
            using (var service = (DomainService)Activator.CreateInstance(type))
            {
                service.Initialize(new DomainServiceContext(new GenericPrincipal(new GenericIdentity(user ?? ""), new string[0]), DomainOperationType.Invoke));
                object result;
                try
                {
                    result = service.Execute(operation, args);
                }
                catch (Exception ex)
                {
                    context.Response.StatusCode = 500;
                    context.Response.Write(ex.Message);
                    return;
                }
                if (result is UserBase)
                    context.Session[UserKey] = ((UserBase)result).Name;
                context.Response.ContentType = "application/json";
                if (result != null)
                {
                    result = Materialize(result);
                    new DataContractJsonSerializer(result.GetType()).WriteObject(context.Response.OutputStream, result);
                }
            }
        }

        static object Convert(string value, Type type)
        {
            if (value == null)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsEnum)
                return Enum.Parse(type, value);
            if (type.IsArray)
                return ToArray(value.Split(',').Select(v => Convert(v, type.GetElementType())), type.GetElementType());
            return System.Convert.ChangeType(value, type);
        }

        static Array ToArray(IEnumerable<object> items, Type element)
        {
            var list = items.ToList();
            Array array = Array.CreateInstance(element, list.Count);
            for (int i = 0; i < list.Count; i++) array.SetValue(list[i], i);
            return array;
        }

        // A query's IQueryable<T> goes out as T[].
        static object Materialize(object result)
        {
            Type queryable = result.GetType().GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IQueryable<>));
            return queryable == null ? result : ToArray(((IEnumerable)result).Cast<object>(), queryable.GetGenericArguments()[0]);
        }
    }
}
