/*
 * Image content kinds numbered 1 to 5; DogPhoto is stored under the code "DOG", not its member
 * name.
 */
namespace Lanrobex.Domain.Enum;

public enum ImageContentTypeEnum
{
    [DbCode("DOG_LEVEL")]
    DogLevel = 1,

    [DbCode("APPOINTMENT")]
    Appointment = 2,

    [DbCode("ORGANISATION_LOGO")]
    OrganisationLogo = 3,

    [DbCode("USER_AVATAR")]
    UserAvatar = 4,

    [DbCode("DOG")]
    DogPhoto = 5,
}
