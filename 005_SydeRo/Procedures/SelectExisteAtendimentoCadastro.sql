CREATE PROCEDURE [dbo].[SelectExisteAtendimentoCadastro]
    @Documento NVARCHAR(100) = NULL,
    @Nome NVARCHAR(200) = NULL,
    @IdEmpresa INT
AS
BEGIN
    -- Whether the company already registered the customer attended: an active registration with
    -- this document and this name (one left out: any).
    SELECT CAST(CASE WHEN EXISTS (SELECT 1 FROM [dbo].[AtendimentoCadastro] A
                                  WHERE A.IdEmpresa = @IdEmpresa AND A.Ativo = 1
                                    AND (@Documento IS NULL OR A.Documento = @Documento)
                                    AND (@Nome IS NULL OR A.Nome = @Nome)) THEN 1 ELSE 0 END AS BIT)
END
