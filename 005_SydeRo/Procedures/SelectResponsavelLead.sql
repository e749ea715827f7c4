CREATE PROCEDURE [dbo].[SelectResponsavelLead]
    @IdLead INT,
    @CaminhoImagemPerfil NVARCHAR(500)
AS
BEGIN
    -- The lead's active responsibles in their order, with name and profile image address.
    SELECT R.Id, R.IdLead, R.IdResponsavel, U.Nome, @CaminhoImagemPerfil + U.Imagem AS Imagem, R.Ordem, R.Ativo, R.DataInclusao
    FROM [dbo].[ResponsavelLead] R
    INNER JOIN [dbo].[Usuario] U ON U.Id = R.IdResponsavel
    WHERE R.IdLead = @IdLead
      AND R.Ativo = 1
    ORDER BY R.Ordem, U.Nome
END
