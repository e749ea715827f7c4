CREATE PROCEDURE [dbo].[SelectRetornaIdAtendimentoCadastro]
    @Documento NVARCHAR(100) = NULL,
    @Nome NVARCHAR(200) = NULL,
    @IdEmpresa INT
AS
BEGIN
    -- The id of the company's active registration of the customer with this document and this
    -- name (empty: any), the first one made (no row: none).
    SELECT TOP 1 A.Id FROM [dbo].[AtendimentoCadastro] A
    WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
      AND (ISNULL(@Documento, '') = '' OR A.Documento = @Documento)
      AND (ISNULL(@Nome, '') = '' OR A.Nome = @Nome)
    ORDER BY A.Id
END
