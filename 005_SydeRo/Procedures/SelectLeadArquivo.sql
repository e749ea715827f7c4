CREATE PROCEDURE [dbo].[SelectLeadArquivo]
    @IdLead INT,
    @CaminhoArquivo NVARCHAR(500)
AS
BEGIN
    -- The active files attached to the lead, oldest first: the file's name and address, its
    -- extension (after the last dot), the observation and the name of the user who sent it.
    SELECT A.Id, A.Ativo, A.IdLead, A.IdUsuario, A.GUID, A.Arquivo AS Nome, @CaminhoArquivo + A.Arquivo AS Arquivo, A.Observacao,
           U.Nome AS Usuario,
           CASE WHEN CHARINDEX('.', A.Arquivo) > 0 THEN RIGHT(A.Arquivo, CHARINDEX('.', REVERSE(A.Arquivo)) - 1) END AS Extensao
    FROM [dbo].[LeadArquivo] A
    LEFT JOIN [dbo].[Usuario] U ON U.Id = A.IdUsuario
    WHERE A.IdLead = @IdLead
      AND A.Ativo = 1
    ORDER BY A.DataInclusao, A.Id
END
