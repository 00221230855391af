// Stand-in for the RIA Services HTTP endpoint (System.ServiceModel.DomainServices.Hosting): serves
// GET <site>/<DomainServiceClass>.svc/<Operation>?<parameter>=<value>... as JSON; parameters not in the query (objects)
// come from a POSTed JSON object by name, and op=SubmitChanges POSTs a change set: a JSON array of
// {"Type":<entity class>,"Operation":"Insert|Update|Delete","Entity":{...},"OriginalEntity":{...}}, where an entity's
// associated entity with the [Key] of another entry is that entry's. AuthenticationBase services' Login
// marks the session as logged in; a service with [RequiresAuthentication] answers 401 to a session that is not.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.ServiceModel.DomainServices.Server;
using System.ServiceModel.DomainServices.Server.ApplicationServices;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.SessionState;

namespace System.ServiceModel.DomainServices.Hosting
{
    public class DomainServiceHttpHandler : IHttpHandler, IRequiresSessionState
    {
        const string UserKey = "RiaServices.User";
        static readonly JavaScriptSerializer Json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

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
            bool submit = type != null && operation == "SubmitChanges";
            if (method == null && !submit)
            {
                context.Response.StatusCode = 404;
                return;
            }
            // The user name is kept in session state under UserKey and set only when an operation
            // returns a UserBase; in RIA Services, AuthenticationBase issues a
            // forms-authentication cookie instead, and the user comes from the request's
            // principal.
            string user = context.Session[UserKey] as string;
            if (user == null && type.GetCustomAttributes(typeof(RequiresAuthenticationAttribute), true).Length > 0)
            {
                context.Response.StatusCode = 401;
                return;
            }

            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            using (var service = (DomainService)Activator.CreateInstance(type))
            {
                // The principal built here has the session's name, or an empty one, and no roles,
                // so a role check on the service finds none; in RIA Services the context's user is
                // the request's own principal.
                service.Initialize(new DomainServiceContext(new GenericPrincipal(new GenericIdentity(user ?? ""), new string[0]), submit ? DomainOperationType.Submit : DomainOperationType.Invoke));
                object result;
                try
                {
                    if (submit)
                    {
                        var changeSet = new ChangeSet(Entries(body, type.Assembly));
                        service.Submit(changeSet);
                        result = changeSet.ChangeSetEntries;
                    }
                    else
                    {
                        var posted = body.Length == 0 ? new Dictionary<string, object>() : Json.Deserialize<Dictionary<string, object>>(body);
                        result = service.Execute(operation, method.GetParameters().Select(p => context.Request.QueryString[p.Name] == null && posted.ContainsKey(p.Name)
                            ? Json.ConvertToType(posted[p.Name], p.ParameterType) : Convert(context.Request.QueryString[p.Name], p.ParameterType)).ToArray());
                    }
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
                context.Response.Write(Json.Serialize(result == null ? null : Materialize(result)));
            }
        }

        static List<ChangeSetEntry> Entries(string body, Assembly entities)
        {
            var entries = Json.Deserialize<Dictionary<string, object>[]>(body).Select(e =>
            {
                Type type = entities.GetTypes().First(t => t.Name == (string)e["Type"]);
                object original;
                e.TryGetValue("OriginalEntity", out original);
                return new ChangeSetEntry(Json.ConvertToType(e["Entity"], type), original == null ? null : Json.ConvertToType(original, type),
                    (ChangeOperation)Enum.Parse(typeof(ChangeOperation), (string)e["Operation"]));
            }).ToList();
            foreach (object owner in entries.SelectMany(e => new[] { e.Entity, e.OriginalEntity }).Where(o => o != null))
                foreach (PropertyInfo p in owner.GetType().GetProperties().Where(p => p.CanWrite && p.GetIndexParameters().Length == 0))
                {
                    object value = p.GetValue(owner), linked = Linked(entries, value);
                    if (linked != value) p.SetValue(owner, linked);
                    var list = value as IList;
                    for (int i = 0; list != null && i < list.Count; i++) list[i] = Linked(entries, list[i]);
                }
            return entries;
        }

        // The entry's entity of the same class and key as this associated entity, else the entity itself.
        static object Linked(List<ChangeSetEntry> entries, object entity)
        {
            PropertyInfo key = entity == null ? null : entity.GetType().GetProperties().FirstOrDefault(p => p.IsDefined(typeof(KeyAttribute), true));
            ChangeSetEntry entry = key == null ? null : entries.FirstOrDefault(e => e.Entity.GetType() == entity.GetType() && Equals(key.GetValue(e.Entity), key.GetValue(entity)));
            return entry == null ? entity : entry.Entity;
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
