CREATE PROCEDURE [dbo].[SelectMetodo]
    @IdUsuario INT
AS
BEGIN
    -- The active methods the app synchronises through (they belong to no company or user), by kind.
    SELECT M.Id, M.Descricao, M.Endereco, M.NomeMetodo, M.IdTipoMetodo, M.URLServico, M.Ativo
    FROM [dbo].[Metodo] M
    WHERE M.Ativo = 1
    ORDER BY M.IdTipoMetodo, M.Id
END
