// Stand-in for the NOAH host's module API (NOAH is a host program and is not rebuilt here): the
// in-memory patient, sessions, actions and user that the caller of NoahHost fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Himsa.Noah.Modules
{
    public class DataType
    {
        public short Code { get; set; }

        public short Format { get; set; }

        public short FormatExt { get; set; }
    }

    public class DataTypes : List<DataType>
    {
    }

    public class SessionFilter
    {
        public DataTypes DataTypes { get; set; }

        public void Reset()
        {
            DataTypes = null;
        }

        internal bool Matches(Action action)
        {
            return DataTypes == null || DataTypes.Count == 0 ||
                   DataTypes.Any(t => t.Code == action.DataType.Code && t.Format == action.DataType.Format);
        }
    }

    public class Action
    {
        private byte[] _publicData;

        public DataType DataType { get; set; }

        public string Description { get; set; }

        public DateTime CreateDate { get; set; }

        public int ModuleId { get; set; }

        public int Id { get; set; }

        public byte[] GetPublicData()
        {
            return _publicData;
        }

        public void SetPublicData(byte[] data)
        {
            _publicData = data;
        }
    }

    public class Actions : IEnumerable<Action>
    {
        private static int _lastId;

        private readonly List<Action> _actions;

        public Actions()
        {
            _actions = new List<Action>();
        }

        internal Actions(IEnumerable<Action> actions)
        {
            _actions = actions.ToList();
        }

        public int Count { get { return _actions.Count; } }

        /// <summary>
        /// Stores the action as made now by the connected module and returns its new id.
        /// </summary>
        public int Add(Action action)
        {
            action.Id = ++_lastId;
            action.CreateDate = DateTime.Now;
            action.ModuleId = NoahHost.Connected != null ? NoahHost.Connected.ModuleId : 0;
            _actions.Add(action);
            return action.Id;
        }

        public IEnumerator<Action> GetEnumerator()
        {
            return _actions.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Session
    {
        public DateTime CreateDate { get; set; }

        public Actions Actions { get; set; } = new Actions();
    }

    /// <summary>
    /// A patient's sessions; while a filter is set, each session shows only the actions it lets
    /// through.
    /// </summary>
    public class Sessions : IEnumerable<Session>
    {
        private readonly List<Session> _sessions = new List<Session>();

        public SessionFilter Filter { get; set; }

        public void Add(Session session)
        {
            _sessions.Add(session);
        }

        public IEnumerator<Session> GetEnumerator()
        {
            foreach (var session in _sessions)
            {
                yield return Filter == null ? session : new Session
                {
                    CreateDate = session.CreateDate,
                    Actions = new Actions(session.Actions.Where(Filter.Matches))
                };
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class Patient
    {
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string MiddleName { get; set; }

        public string SSNumber { get; set; }

        public DateTime BirthDate { get; set; }

        public Sessions Sessions { get; set; }
    }

    public class User
    {
        private byte[] _setupData;

        public byte[] GetSetupData()
        {
            return _setupData;
        }

        public void SetSetupData(byte[] data)
        {
            _setupData = data;
        }
    }
}
