/*
 * Attribute lookup that, when inherit is true, also collects attributes declared on interfaces,
 * which GetCustomAttributes does not search.
 */
using System.Collections.Generic;
using System.Linq;

namespace System.Reflection
{
  public static class MemberInfoExtensions
  {
      public static A GetFirstAttributeOfType<A>(this MemberInfo memberInfo, bool inherit = false) where A : Attribute
      {
        return GetAllAttributeOfType<A>(memberInfo, inherit).FirstOrDefault();
      }

      //http://stackoverflow.com/questions/8573332/how-to-get-all-attributes-on-a-class
      public static IList<A> GetAllAttributeOfType<A>(this MemberInfo memberInfo, bool inherit = false) where A : Attribute
      {
        List<Object> customAttributes = memberInfo.GetCustomAttributes(typeof(A), inherit).ToList();

        if (inherit)
        {
          // For a type, every implemented interface is searched; an attribute found on several
          // interfaces appears once per interface.
          if (memberInfo is Type) foreach (var i in (memberInfo as Type).GetInterfaces()) customAttributes.AddRange(i.GetCustomAttributes(typeof(A), inherit)); // ICustomAttributeProvider doesn't look at all the interfaces.
          else
          {
            Type declaringType = memberInfo.DeclaringType;
            foreach (var i in declaringType.GetInterfaces())
            {
              // For any other member, only a property of the same name on each interface of the
              // declaring type is searched, even when the member is a method or field.
              PropertyInfo propertyInfo = i.GetProperty(memberInfo.Name);
              if (propertyInfo != null) customAttributes.AddRange(propertyInfo.GetCustomAttributes(typeof(A), inherit));
            }
          }
        }
        return customAttributes.OfType<A>().ToList().AsReadOnly();
      }
  }
}
