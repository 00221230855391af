// Stand-in for the WCF RIA Services server runtime (System.ServiceModel.DomainServices.Server): the domain service
// base, its context, change set and error types, and the attributes the services and entities carry. The host's part
// (calling a query or invoke by name, submitting a change set) is Execute/Submit here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Security.Principal;

namespace System.ServiceModel.DomainServices.Server
{
    public enum ChangeOperation { None, Insert, Update, Delete }

    public enum DomainOperationType { Query, Invoke, Submit }

    public class DomainServiceContext
    {
        public DomainServiceContext(IPrincipal user, DomainOperationType operationType)
        {
            User = user;
            OperationType = operationType;
        }

        public IPrincipal User { get; private set; }
        public DomainOperationType OperationType { get; private set; }
    }

    public class DomainServiceErrorInfo
    {
        public DomainServiceErrorInfo(Exception error) { Error = error; }
        public Exception Error { get; set; }
    }

    public class DomainException : Exception
    {
        public DomainException(string message) : base(message) { }
        public DomainException(string message, int errorCode) : base(message) { ErrorCode = errorCode; }
        public int ErrorCode { get; set; }
    }

    /// <summary>One entity of a submitted change set, with its original values for an update.</summary>
    public class ChangeSetEntry
    {
        public ChangeSetEntry(object entity, object originalEntity, ChangeOperation operation)
        {
            Entity = entity;
            OriginalEntity = originalEntity;
            Operation = operation;
        }

        public object Entity { get; private set; }
        public object OriginalEntity { get; private set; }
        public ChangeOperation Operation { get; private set; }
    }

    public class ChangeSet
    {
        private readonly List<ChangeSetEntry> _entries;

        public ChangeSet(IEnumerable<ChangeSetEntry> entries) { _entries = entries.ToList(); }

        public IEnumerable<ChangeSetEntry> ChangeSetEntries { get { return _entries; } }

        private ChangeSetEntry Find(object entity)
        {
            return _entries.FirstOrDefault(e => ReferenceEquals(e.Entity, entity));
        }

        public TEntity GetOriginal<TEntity>(TEntity clientEntity) where TEntity : class
        {
            ChangeSetEntry entry = Find(clientEntity);
            return entry == null ? null : entry.OriginalEntity as TEntity;
        }

        public ChangeOperation GetChangeOperation(object entity)
        {
            ChangeSetEntry entry = Find(entity);
            return entry == null ? ChangeOperation.None : entry.Operation;
        }

        public IEnumerable GetAssociatedChanges<TEntity, TResult>(TEntity entity, Expression<Func<TEntity, TResult>> expression)
        {
            return Associated(entity, expression).Where(e => e.Operation != ChangeOperation.None).Select(e => e.Entity).ToList();
        }

        public IEnumerable GetAssociatedChanges<TEntity, TResult>(TEntity entity, Expression<Func<TEntity, TResult>> expression, ChangeOperation operationType)
        {
            return Associated(entity, expression).Where(e => e.Operation == operationType).Select(e => e.Entity).ToList();
        }

        // The entries held by the member in the entity or in its original (deleted children are only there).
        private IEnumerable<ChangeSetEntry> Associated<TEntity, TResult>(TEntity entity, Expression<Func<TEntity, TResult>> expression)
        {
            Func<TEntity, TResult> member = expression.Compile();
            var held = new List<object>();
            foreach (object owner in new object[] { entity, GetOriginal(entity as object) })
            {
                if (owner == null) continue;
                object value = member((TEntity)owner);
                if (value is IEnumerable && !(value is string)) held.AddRange(((IEnumerable)value).Cast<object>());
                else if (value != null) held.Add(value);
            }
            return _entries.Where(e => held.Any(h => ReferenceEquals(h, e.Entity) || ReferenceEquals(h, e.OriginalEntity)));
        }
    }

    public abstract class DomainService : IDisposable
    {
        public DomainServiceContext ServiceContext { get; private set; }
        protected ChangeSet ChangeSet { get; private set; }

        public virtual void Initialize(DomainServiceContext context) { ServiceContext = context; }

        protected virtual void OnError(DomainServiceErrorInfo errorInfo) { }

        public void Dispose() { Dispose(true); }

        protected virtual void Dispose(bool disposing) { }

        /// <summary>Calls a query or invoke operation by name, as the host does for a client's request.</summary>
        public object Execute(string operation, params object[] args)
        {
            MethodInfo method = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .First(m => m.Name == operation && m.GetParameters().Length == args.Length);
            return Run(() => method.Invoke(this, args));
        }

        /// <summary>Applies a change set: each entry goes to the service's Insert/Update/Delete method for its type.</summary>
        public void Submit(ChangeSet changeSet)
        {
            // In this stub, Submit returns nothing and only hands each entry to a method picked by
            // name prefix and exact parameter type; the Insert, Update and Delete attributes are
            // not consulted, and entries with no matching method are passed over. In RIA Services,
            // Submit returns a bool and authorizes and validates the change set before it executes
            // and persists it.
            ChangeSet = changeSet;
            foreach (ChangeSetEntry entry in changeSet.ChangeSetEntries)
            {
                string[] prefixes = entry.Operation == ChangeOperation.Insert ? new[] { "Insert", "Add", "Create" }
                    : entry.Operation == ChangeOperation.Update ? new[] { "Update", "Change", "Modify" }
                    : entry.Operation == ChangeOperation.Delete ? new[] { "Delete", "Remove" } : new string[0];
                MethodInfo method = GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m =>
                    prefixes.Any(p => m.Name.StartsWith(p)) && m.GetParameters().Length == 1
                    && m.GetParameters()[0].ParameterType == entry.Entity.GetType());
                if (method != null)
                    Run(() => method.Invoke(this, new[] { entry.Entity }));
            }
        }

        private object Run(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException ex)
            {
                var info = new DomainServiceErrorInfo(ex.InnerException);
                OnError(info);
                throw info.Error;
            }
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EnableClientAccessAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method)]
    public sealed class RequiresAuthenticationAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class QueryAttribute : Attribute { public bool IsComposable { get; set; } }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class InvokeAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class InsertAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class UpdateAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class DeleteAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class IncludeAttribute : Attribute { }

}

namespace System.ComponentModel.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class CompositionAttribute : Attribute { }
}

namespace System.ServiceModel.DomainServices.Hosting
{
    using System.ServiceModel.Activation;

    public class DomainServiceHostFactory : ServiceHostFactory
    {
        protected override ServiceHost CreateServiceHost(Type serviceType, Uri[] baseAddresses)
        {
            // This stub returns a plain ServiceHost, whereas RIA Services' factory builds a
            // DomainServiceHost that exposes the domain service's endpoints.
            return new ServiceHost(serviceType, baseAddresses);
        }
    }
}

namespace System.ServiceModel.DomainServices.Server.ApplicationServices
{
    public class UserBase
    {
        public string Name { get; set; }
        public IEnumerable<string> Roles { get; set; }
    }

    /// <summary>The authentication domain service base: Login validates the credentials and returns the user.</summary>
    public abstract class AuthenticationBase<T> : DomainService where T : UserBase
    {
        protected abstract bool ValidateUser(string userName, string password);

        protected abstract T GetAuthenticatedUser(IPrincipal principal);

        public T Login(string userName, string password, bool isPersistent, string customData)
        {
            // Here isPersistent and customData are ignored, no forms authentication cookie is
            // issued as RIA Services does, and the principal handed to GetAuthenticatedUser
            // carries no roles.
            if (!ValidateUser(userName, password)) return null;
            return GetAuthenticatedUser(new GenericPrincipal(new GenericIdentity(userName), new string[0]));
        }
    }
}
