CREATE PROCEDURE [dbo].[SelectFiltro_Responsavel]
    @IdEmpresa INT,
    @IdUsuario INT
AS
BEGIN
    -- Lead responsible filter options: the active users of the company who are responsible for one of its active leads, by name.
    SELECT U.Id, U.Nome
    FROM [dbo].[Usuario] U
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
      AND EXISTS (SELECT 1 FROM [dbo].[ResponsavelLead] R INNER JOIN [dbo].[Lead] L ON L.Id = R.IdLead
                  WHERE R.IdResponsavel = U.Id AND R.Ativo = 1 AND L.IdEmpresa = @IdEmpresa AND L.Ativo = 1)
    ORDER BY U.Nome
END
