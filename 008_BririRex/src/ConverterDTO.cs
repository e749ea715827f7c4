/*
 * Converts an object by reflection into an ExpandoObject key/value tree. Only properties marked
 * CampoApp are copied: generic collections become arrays of converted items, values whose base
 * type is named BaseDto become nested dictionaries, and other values are stored as they are.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using ZenraVel.Atributos;

namespace BririRex
{
    public static class ConverterDTO
    {
        public static IDictionary<string, object> ToDtoApp<T>(this T t) where T : class
        {
            var props = t.GetType().GetProperties();
            IDictionary<string, object> dto = new ExpandoObject();

            // When t is itself a generic collection, its items go under the key "Lista", and its
            // own CampoApp properties are still read below.
            if (t.GetType().Namespace == "System.Collections.Generic")
            {
                System.Collections.IEnumerable list1 = (System.Collections.IEnumerable)t;

                 dto.Add("Lista", list1.Cast<object>().Select(itens => ToDtoApp<object>(itens)).ToArray());

            }
            
            foreach (var prop in props.Where(w => Attribute.IsDefined(w, typeof(CampoApp))))
            {
                var key = prop.Name;
                // A null value becomes the string "null" so the GetType call on the next line has
                // an object to work on.
                var value = t.GetType().GetProperty(key).GetValue(t, null) ?? "null";
                // Only the direct base type is checked, so a class two levels below BaseDto takes
                // the plain-value branch.
                Type valueType = value.GetType().BaseType;
                // A collection property whose value is null holds the string "null" here and
                // goes to the plain-value branch, which gives null.
                if (prop.PropertyType.Namespace == "System.Collections.Generic" && !(value is string))
                {
                    System.Collections.IEnumerable list = (System.Collections.IEnumerable)value;

                    dto.Add(key, list.Cast<object>().Select(itens => ToDtoApp<object>(itens)).ToArray());
                
                }
                else if (valueType != null && valueType.Name == "BaseDto")
                {
                    IDictionary<string, object> dtoInterno = ToDtoApp<object>(value);
                    dto.Add(key, dtoInterno);
                }
                else
                {
                    // A string property that holds the text "null" also comes out as null.
                    var valor = value.ToString() == "null" ? null : value;
                    var chave = key;

                    dto.Add(chave, valor);
                }
            }
                
            return dto;
        }

    }
}
