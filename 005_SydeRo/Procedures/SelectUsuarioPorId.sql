CREATE PROCEDURE [dbo].[SelectUsuarioPorId]
    @IdUsuario INT,
    @IdEmpresa INT
AS
BEGIN
    -- The active user of that id when the user belongs to that company.
    SELECT U.Id AS IdUsuario, U.IdEmpresa
    FROM [dbo].[Usuario] U
    WHERE U.Id = @IdUsuario
      AND U.IdEmpresa = @IdEmpresa
      AND U.Ativo = 1
END
