using System;
using System.Data;

namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Base of the entities keyed by the server that created them and a local id. The string Id
    /// is "&lt;IdServer&gt;.&lt;IdLocal&gt;", e.g. "3.17", unless one was loaded or set.
    /// </summary>
    [Serializable]
    public abstract class UniqueEntity : Entity
    {
        private string id;
        private int idServer;
        private int idLocal;

        public string Id
        {
            get { return id ?? idServer + "." + idLocal; }
            set
            {
                id = value;
                NotifyChanged("Id");
            }
        }

        public int IdServer
        {
            get { return idServer; }
            set
            {
                idServer = value;
                NotifyChanged("IdServer");
            }
        }

        public int IdLocal
        {
            get { return idLocal; }
            set
            {
                idLocal = value;
                NotifyChanged("IdLocal");
            }
        }

        public override void Load(IDataReader reader)
        {
            id = (string)reader["id"];
            idServer = (int)reader["idServer"];
            idLocal = (int)reader["idLocal"];
        }

        public override object GetId()
        {
            return Id;
        }
    }
}
