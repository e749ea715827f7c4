CREATE PROCEDURE [dbo].[SelectProdutoLeadArquivo]
    @IdProdutoLead INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The active files attached to the lead product, oldest first: the file's name and address, its
    -- extension (after the last dot), the observation and the name of the user who sent it.
    SELECT A.Id, A.Ativo, A.IdProdutoLead, A.IdUsuario, A.GUID, A.Arquivo AS Nome, @CaminhoArquivo + A.Arquivo AS Arquivo, A.Observacao,
           U.Nome AS Usuario,
           CASE WHEN CHARINDEX('.', A.Arquivo) > 0 THEN RIGHT(A.Arquivo, CHARINDEX('.', REVERSE(A.Arquivo)) - 1) END AS Extensao
    FROM [dbo].[ProdutoLeadArquivo] A
    LEFT JOIN [dbo].[Usuario] U ON U.Id = A.IdUsuario
    WHERE A.IdProdutoLead = @IdProdutoLead
      AND A.Ativo = 1
    ORDER BY A.DataInclusao, A.Id
END
