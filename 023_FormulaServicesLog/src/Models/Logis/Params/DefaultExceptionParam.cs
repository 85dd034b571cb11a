/*
 * Flattens an exception into string properties. SetExceptionData fills them, using two private
 * helpers that resolve a method through GetExceptionMethodBase. That helper takes the first stack
 * frame that has a method and falls back to TargetSite. Passing a null exception leaves every
 * property null.
 */
using System;
using System.Reflection;

namespace Formula.Services.Log.Models.Logis.Params
{
    public class DefaultExceptionParam
    {
        public string Assembly { get; set; }
        public string Method { get; set; }
        public string Type { get; set; }
        public string OuterMessage { get; set; }
        public string InnerExceptionMessage { get; set; }
        public string InnerExceptionType { get; set; }

        public void SetExceptionData(Exception e)
        {
            Assembly = GetExceptionAssembly(e);
            Method = GetExceptionMethod(e);
            Type = e?.GetType().ToString();
            OuterMessage = e?.Message;
            InnerExceptionType = e?.InnerException?.GetType()?.ToString();
            InnerExceptionMessage = e?.InnerException?.Message;
        }

        private string GetExceptionAssembly(Exception exception)
        {
            // When no method or assembly name can be resolved, the exception's Source is returned
            // instead.
            string exceptionAssembly = GetExceptionMethodBase(exception)?.Module?.Assembly?.FullName;
            return exceptionAssembly ?? exception?.Source;
        }

        private string GetExceptionMethod(Exception exception)
        {
            MethodBase methodBase = GetExceptionMethodBase(exception);
            if (methodBase == null)
            {
                return exception?.TargetSite?.ToString();
            }
            string declaringType = methodBase.DeclaringType?.FullName;
            // The full declaring type is used as a prefix when present, so a method Baz on type
            // Foo.Bar yields "Foo.Bar.Baz"; a method with no declaring type yields just its name.
            return !string.IsNullOrEmpty(declaringType) ? declaringType + "." + methodBase.Name : methodBase.Name;
        }

        private MethodBase GetExceptionMethodBase(Exception exception)
        {
            if (exception == null) return null;
            
            // The false argument skips file and line lookup. Frame 0 is the frame nearest the
            // throw point, so the loop normally returns its method, and TargetSite is used only
            // when no frame has one.
            var stackTrace = new System.Diagnostics.StackTrace(exception, false);
            var frames = stackTrace.GetFrames();
            
            if (frames != null)
            {
                foreach (var frame in frames)
                {
                    var method = frame.GetMethod();
                    if (method != null)
                        return method;
                }
            }
            
            return exception.TargetSite;
        }
    }
}
