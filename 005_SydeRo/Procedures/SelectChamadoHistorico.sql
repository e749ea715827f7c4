CREATE PROCEDURE [dbo].[SelectChamadoHistorico]
    @IdChamado INT
AS
BEGIN
    -- The ticket's active history entries in date order, with the name of the user who wrote each.
    SELECT H.Id, H.Ativo, H.IdChamado, H.IdUsuario, U.Nome AS Usuario, H.Descricao, H.DataReferencia
    FROM [dbo].[ChamadoHistorico] H
    LEFT JOIN [dbo].[Usuario] U ON U.Id = H.IdUsuario
    WHERE H.IdChamado = @IdChamado
      AND H.Ativo = 1
    ORDER BY H.DataReferencia, H.Id
END
