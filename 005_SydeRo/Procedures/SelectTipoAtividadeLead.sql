CREATE PROCEDURE [dbo].[SelectTipoAtividadeLead]
    @IdEmpresa INT,
    @CaminhoIcone NVARCHAR(500)
AS
BEGIN
    -- The active lead activity types (they belong to no company), by name, with the icon address.
    SELECT T.Id, T.Nome, T.IdAtividadeLead, @CaminhoIcone + T.Icone AS Icone
    FROM [dbo].[TipoAtividadeLead] T
    WHERE T.Ativo = 1
    ORDER BY T.Nome
END
