CREATE PROCEDURE [dbo].[SelectTotalPremiacaoSydezo]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- The award total (the goal result's Total) of the user and of the users under it in the
    -- company, per CPF.
    SELECT U.CPF, M.Total AS ValorTotalPremiacao
    FROM [dbo].[MetaApuracao] M
    INNER JOIN [dbo].[Usuario] U ON U.Id = M.IdUsuario
    WHERE M.IdEmpresa = @IdEmpresa AND M.Ativo = 1
      AND (U.Id = @IdUsuario OR U.Id IN (SELECT H.IdUsuario FROM [dbo].[UsuarioHierarquia] H
                                         WHERE H.IdSuperior = @IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL))
    ORDER BY U.Nome
END
