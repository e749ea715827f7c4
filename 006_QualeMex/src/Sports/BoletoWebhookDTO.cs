/*
 * BoletoWebhookDTO declares no members, so it carries no data.
 */
namespace QualeMex.Sports
{
    public class BoletoWebhookDTO
    {
    }
}
