using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;

namespace ZENLELIX.Core
{
    /// <summary>
    /// What a failed activity does to its sequence: Evaluate fails the sequence and stops it there;
    /// Ignore logs the failure and goes on.
    /// </summary>
    public enum FailureBehavior
    {
        Evaluate,
        Ignore
    }

    public enum ActivityState
    {
        NotRun,
        Complete,
        Failed,
        Undone
    }

    public enum ExecutionResult
    {
        None,
        Succeeded,
        Failed
    }

    public class ActivityStatus
    {
        public ActivityState Status { get; set; }
    }

    public interface IActivityResult
    {
        bool Succeeded { get; }
    }

    public class ActivityResult : IActivityResult
    {
        public ActivityResult(bool succeeded)
        {
            Succeeded = succeeded;
        }

        public bool Succeeded { get; private set; }

        public override string ToString()
        {
            return Succeeded ? "Succeeded" : "Failed";
        }
    }

    /// <summary>
    /// An activity of a plug-in. The sequence that runs it keeps its Status and ExecutionResult.
    /// </summary>
    public interface IActivityInstance
    {
        ActivityStatus Status { get; }

        ExecutionResult ExecutionResult { get; set; }

        /// <returns>true when the activity succeeded</returns>
        bool Execute(ActivityExecutionContext context);

        /// <returns>true when the activity's work was undone</returns>
        bool Undo(ActivityExecutionContext context);
    }

    public class ActivityExecutionContext
    {
        public ActivityExecutionContext(PropertyCollection properties)
        {
            Properties = properties;
        }

        public PropertyCollection Properties { get; private set; }
    }

    public interface IActivityManifest
    {
        string Name { get; }

        /// <summary>
        /// The name of the activity that follows this one in its sequence, or "" for the last.
        /// </summary>
        string Next { get; }

        FailureBehavior FailureBehavior { get; }

        IActivityInstance Instance { get; }
    }

    public class ActivityManifest : IActivityManifest
    {
        public ActivityManifest(string name, string next, FailureBehavior failureBehavior, IActivityInstance instance)
        {
            Name = name;
            Next = next;
            FailureBehavior = failureBehavior;
            Instance = instance;
        }

        public string Name { get; private set; }

        public string Next { get; private set; }

        public FailureBehavior FailureBehavior { get; private set; }

        public IActivityInstance Instance { get; private set; }
    }

    /// <summary>
    /// Activity manifests by name.
    /// </summary>
    public class ActivityCollection : Dictionary<string, IActivityManifest>
    {
    }

    /// <summary>
    /// The activity named as its anchor and those that follow it, each naming the next.
    /// </summary>
    public class ActivitySequence : IEnumerable<IActivityManifest>
    {
        private readonly List<IActivityManifest> activities = new List<IActivityManifest>();

        public ActivitySequence(string anchor, ActivityCollection collection)
        {
            Anchor = anchor;
            for (string name = anchor; !string.IsNullOrEmpty(name); name = activities[activities.Count - 1].Next)
            {
                activities.Add(collection[name]);
            }
        }

        public string Anchor { get; private set; }

        public ActivityStatus Status { get; } = new ActivityStatus();

        /// <summary>
        /// Executes the activities in order, as their FailureBehavior says.
        /// </summary>
        public IActivityResult Run(ActivityExecutionContext context)
        {
            bool succeeded = true;
            foreach (IActivityManifest actman in activities)
            {
                using (new ScopeLogger("Activity: {0}", actman.Name))
                {
                    bool ok = actman.Instance.Execute(context);
                    actman.Instance.Status.Status = ActivityState.Complete;
                    actman.Instance.ExecutionResult = ok ? ExecutionResult.Succeeded : ExecutionResult.Failed;
                    Log.Verbose("Activity {0} {1}", actman.Name, actman.Instance.ExecutionResult);
                    if (!ok && actman.FailureBehavior == FailureBehavior.Evaluate)
                    {
                        succeeded = false;
                        break;
                    }
                }
            }
            Status.Status = succeeded ? ActivityState.Complete : ActivityState.Failed;
            return new ActivityResult(succeeded);
        }

        /// <summary>
        /// Undoes the activities that ran, last first.
        /// </summary>
        public IActivityResult Undo(ActivityExecutionContext context)
        {
            bool succeeded = true;
            for (int i = activities.Count - 1; i >= 0; i--)
            {
                IActivityInstance instance = activities[i].Instance;
                if (instance.Status.Status == ActivityState.Complete)
                {
                    using (new ScopeLogger("Undo activity: {0}", activities[i].Name))
                    {
                        bool ok = instance.Undo(context);
                        instance.Status.Status = ActivityState.Undone;
                        instance.ExecutionResult = ok ? ExecutionResult.Succeeded : ExecutionResult.Failed;
                        succeeded &= ok;
                    }
                }
            }
            Status.Status = succeeded ? ActivityState.Undone : ActivityState.Failed;
            return new ActivityResult(succeeded);
        }

        public IEnumerator<IActivityManifest> GetEnumerator()
        {
            return activities.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// The sequences of the registered activities, by anchor.
    /// </summary>
    public class ActivitySequenceCollection
    {
        private readonly ActivityCollection activities;

        internal ActivitySequenceCollection(ActivityCollection activities)
        {
            this.activities = activities;
        }

        /// <exception cref="KeyNotFoundException">when no activity has the anchor's name</exception>
        public ActivitySequence this[string anchor]
        {
            get
            {
                if (anchor == null || !activities.ContainsKey(anchor))
                {
                    throw new KeyNotFoundException(string.Format("No activity sequence is anchored by \"{0}\".", anchor));
                }
                return new ActivitySequence(anchor, activities);
            }
        }
    }

    public class ActivityRegistry
    {
        public static readonly ActivityRegistry Instance = new ActivityRegistry();

        private ActivityRegistry()
        {
            Activities = new ActivityCollection();
            Sequences = new ActivitySequenceCollection(Activities);
        }

        public ActivityCollection Activities { get; private set; }

        public ActivitySequenceCollection Sequences { get; private set; }
    }

    /// <summary>
    /// Reads an activity manifest:
    /// &lt;Manifest&gt;
    ///   &lt;Property Name="..." Value="..." /&gt;
    ///   &lt;Activity Name="..." Type="Namespace.Class, Assembly" [Next="..."] [FailureBehavior="Evaluate|Ignore"] /&gt;
    /// &lt;/Manifest&gt;
    /// A Property is set where the properties lack it. Each Activity's type, an IActivityInstance, is
    /// loaded from its assembly in a folder of the ZENLELIX.Path property (else as .NET finds it) and created.
    /// </summary>
    public static class XMLPackageResolver
    {
        public static void RegisterXmlManifestFile(string file, ActivityCollection activities, PropertyCollection properties)
        {
            XmlDocument manifest = new XmlDocument();
            manifest.Load(file);
            foreach (XmlElement property in manifest.DocumentElement.SelectNodes("Property"))
            {
                if (!properties.ContainsKey(property.GetAttribute("Name")))
                {
                    properties[property.GetAttribute("Name")] = property.GetAttribute("Value");
                }
            }
            foreach (XmlElement activity in manifest.DocumentElement.SelectNodes("Activity"))
            {
                string failureBehavior = activity.GetAttribute("FailureBehavior");
                Type type = Type.GetType(activity.GetAttribute("Type"), name => LoadAssembly(name, properties["ZENLELIX.Path"]), null, true);
                activities[activity.GetAttribute("Name")] = new ActivityManifest(activity.GetAttribute("Name"),
                                                                                 activity.GetAttribute("Next"),
                                                                                 failureBehavior == "" ? FailureBehavior.Evaluate : (FailureBehavior)Enum.Parse(typeof(FailureBehavior), failureBehavior),
                                                                                 (IActivityInstance)Activator.CreateInstance(type));
            }
        }

        private static Assembly LoadAssembly(AssemblyName name, string searchPath)
        {
            foreach (string folder in (searchPath ?? "").Split(';'))
            {
                string file = Path.Combine(folder, name.Name + ".dll");
                if (folder.Length > 0 && File.Exists(file))
                {
                    return Assembly.LoadFrom(file);
                }
            }
            return Assembly.Load(name);
        }
    }
}
