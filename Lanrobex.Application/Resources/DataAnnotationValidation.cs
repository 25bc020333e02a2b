/*
 * Declares an empty class with only a parameterless constructor.
 */
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.Application.Resources;

public class DataAnnotationValidation
{
    public DataAnnotationValidation()
    { }
}
