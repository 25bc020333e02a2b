/*
 * Article header kinds with explicit values; None is 3, so default(ArticleHeaderTypeEnum) is 0 and
 * not None.
 */
namespace Lanrobex.Domain.Enum;

public enum ArticleHeaderTypeEnum
{
    None = 3,
    Image = 1,
    Video = 2,
}
