using System;
using System.Runtime.Serialization;

namespace Sellario.IO
{
    /// <summary>
    /// Lets a BinaryFormatter build only the type it was asked for and the types of this program;
    /// any other type named in the file is refused before an object of it is made.
    /// </summary>
    public class KnownTypesBinder : SerializationBinder
    {
        private readonly Type expectedType;

        public KnownTypesBinder(Type expectedType)
        {
            this.expectedType = expectedType;
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type != null && (type == expectedType || type.Assembly == typeof(KnownTypesBinder).Assembly))
            {
                return type;
            }
            throw new SerializationException("Tipo no permitido en el archivo: " + typeName);
        }
    }
}
