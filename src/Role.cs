/*
 * Named role that decides whether a Right is allowed using a deny list, a grant list and a flag
 * that says whether rights not explicitly granted are allowed. Both lists are created the first
 * time their properties are read. The check reads the fields directly, so a role whose lists were
 * never touched denies nothing and grants nothing explicitly.
 */
using System.Collections.Generic;

namespace Sellario
{
    public class Role
    {
        string name;


        List<Right> grantedRights;
        List<Right> deniedRights;

        bool onlyGrantExplicitRights;
        /// <summary>
        /// When false, any right not in DeniedRights is allowed; when true, a right must also
        /// appear in GrantedRights.
        /// </summary>
        public bool OnlyGrantExplicitRights
        {
            get { return onlyGrantExplicitRights; }
            set { onlyGrantExplicitRights = value; }
        }
  
        public Role(string name)
        {
            this.name = name;
        }

        public List<Right> DeniedRights
        {
            get
            {
                if (deniedRights == null)
                {
                    deniedRights = new List<Right>();
                }
                return deniedRights;
            }
        }

        public List<Right> GrantedRights
        {
            get
            {
                if (grantedRights == null)
                {
                    grantedRights = new List<Right>();
                }
                return grantedRights;
            }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Checks in a fixed order. The exact name "Admin" allows everything, then a deny match
        /// wins, then the flag decides. Example: for a right that is neither denied nor granted,
        /// the result is true with the flag off and false with it on.
        /// </summary>
        public bool HasSecurityRight(Right requestedRight)
        {
            if (name == "Admin")
            {
                return true;
            }
            
            if (ContainsRight(deniedRights, requestedRight))
            {
                return false;
            }

            if (!onlyGrantExplicitRights)
            {
                return true;
            }
            return ContainsRight(grantedRights, requestedRight);
        }

        /// <summary>
        /// A null list counts as empty. Rights match when Name, Task and Scope are all equal under
        /// ==, and the first match ends the scan.
        /// </summary>
        private bool ContainsRight(List<Right> rights, Right requestedRight)
        {
            if (rights != null)
            {
                foreach (Right right in rights)
                {
                    if ((right.Name == requestedRight.Name) &&
                        (right.Task == requestedRight.Task) &&
                        (requestedRight.Scope == right.Scope))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
