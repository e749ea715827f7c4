CREATE PROCEDURE [dbo].[SelectUsuarioEmpresaAutoComplete]
    @IdEmpresa INT
AS
BEGIN
    -- The company's active users for an autocomplete: id and name, by name.
    SELECT U.Id, U.Nome
    FROM [dbo].[Usuario] U
    WHERE U.IdEmpresa = @IdEmpresa
      AND U.Ativo = 1
    ORDER BY U.Nome
END
