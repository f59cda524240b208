using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace CARD.Skillsbook.Core
{
    public static class Validation
    {
        /// <summary>
        /// Checks the DataAnnotations of the named properties, or of the whole object when none is
        /// named. An empty list means valid.
        /// </summary>
        public static List<ValidationResult> ValidateObject(object entity, params string[] propertyNames)
        {
            var results = new List<ValidationResult>();
            if (propertyNames.Length == 0)
            {
                Validator.TryValidateObject(entity, new ValidationContext(entity), results, true);
            }
            foreach (string propertyName in propertyNames)
            {
                var context = new ValidationContext(entity) { MemberName = propertyName };
                Validator.TryValidateProperty(entity.GetType().GetProperty(propertyName).GetValue(entity), context, results);
            }
            return results;
        }
    }
}
