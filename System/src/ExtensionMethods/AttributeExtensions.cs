/*
 * Reflection helpers returning attributes of type A as a typed list, or the first one, which is
 * null when none is present.
 */
namespace ExtensionMethods
{
  using System;
  using System.Reflection;
  using System.Collections.Generic;
  using System.Linq;

  static class AttributeExtensions
  {
    public static List<A> GetAllAttributeOfType<A>(this Assembly assembly, bool inherit = false) where A : Attribute
    {
      return assembly.GetCustomAttributes(typeof(A), inherit).OfType<A>().ToList();
    }

    /// <summary>
    /// Same name and signature as the System.Reflection.MemberInfoExtensions method, which also
    /// searches interfaces when inherit is true; this one does not.
    /// </summary>
    public static List<A> GetAllAttributeOfType<A>(this MemberInfo memberInfo, bool inherit = false) where A : Attribute
    {
      return memberInfo.GetCustomAttributes(typeof(A), inherit).OfType<A>().ToList();
    }

    public static A GetFirstAttributeOfType<A>(this Assembly assembly, bool inherit = false) where A : Attribute
    {
      return GetAllAttributeOfType<A>(assembly, inherit).FirstOrDefault();
    }

    public static A GetFirstAttributeOfType<A>(this MemberInfo memberInfo, bool inherit = false) where A : Attribute
    {
      return GetAllAttributeOfType<A>(memberInfo, inherit).FirstOrDefault();
    }
  }
}
