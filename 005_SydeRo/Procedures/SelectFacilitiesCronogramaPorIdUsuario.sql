CREATE PROCEDURE [dbo].[SelectFacilitiesCronogramaPorIdUsuario]
    @IdUsuario INT
AS
BEGIN
    -- The user's first active facility schedule (the one a task transferred to the user joins).
    SELECT TOP 1 F.Id, F.Nome, F.IdCliente, F.IdUsuario, F.IdEmpresa, F.Imagem, F.Ativo, F.DataInclusao, F.DataAtualizacao
    FROM [dbo].[FacilitiesCronograma] F
    WHERE F.IdUsuario = @IdUsuario
      AND F.Ativo = 1
    ORDER BY F.Id
END
