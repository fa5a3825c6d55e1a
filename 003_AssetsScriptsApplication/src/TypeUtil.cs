using System;
using System.Reflection;

namespace Assets.Scripts.Application
{
    public class TypeUtil
    {
        public static Type GetType( string typeName ){
            
            // try the easy route first
            Type type = Type.GetType( typeName );
            if( type != null ) {
                return type;
            }
    
            if( typeName.Contains(".") == true ) {
                // The text before the first dot is taken as an assembly name, so "A.B.C" loads
                // assembly "A". If that prefix is not a loadable assembly, the referenced
                // assemblies below are searched instead.
                string TypeNameNamespace = typeName.Substring( 0, typeName.IndexOf( '.' ) );
                
                Assembly assembly = null;
                try {
                    assembly = Assembly.Load( TypeNameNamespace );
                } catch( System.IO.FileNotFoundException ) {
                    assembly = null;
                }
                if( assembly != null ){
                    type = assembly.GetType( typeName );
                    if( type != null ) {
                        return type;
                    }
                }
            }
    
            // Only the direct references of this assembly are searched, not every loaded assembly.
            Assembly CurrentAssm = Assembly.GetExecutingAssembly();
            AssemblyName[] refs = CurrentAssm.GetReferencedAssemblies();
    
    
            // try the assemblies that are referenced by this assembly
            foreach( AssemblyName aName in refs ) {
    
                Assembly assm = Assembly.Load( aName );
                if( assm == null ){
                    continue;
                }
    
                type = assm.GetType( typeName );
    
                if( type != null ) {
                    return type;
                }
            }
            
            return null;
        }
    }
}
