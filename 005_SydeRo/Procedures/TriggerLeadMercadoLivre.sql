CREATE PROCEDURE [dbo].[TriggerLeadMercadoLivre]
    @IdLeadML INT
AS
BEGIN
    -- Hands the new marketplace lead to the lead filters: the lead is stamped as received by them.
    UPDATE [dbo].[LeadMercadoLivre]
    SET DataAtualizacao = GETDATE()
    WHERE Id = @IdLeadML
END
