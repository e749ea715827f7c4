CREATE PROCEDURE [dbo].[SelectVerificaDuplicidadeLeadProdutoInteresse]
    @IdLead INT,
    @IdProdutoLead INT
AS
BEGIN
    -- The lead's active interest in that product, if it has one already.
    SELECT I.Id, I.IdLead, I.IdProdutoLead
    FROM [dbo].[LeadProdutoInteresse] I
    WHERE I.IdLead = @IdLead
      AND I.IdProdutoLead = @IdProdutoLead
      AND I.Ativo = 1
END
