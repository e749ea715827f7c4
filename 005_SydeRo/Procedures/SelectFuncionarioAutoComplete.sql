CREATE PROCEDURE [dbo].[SelectFuncionarioAutoComplete]
    @IdUsuario INT,
    @IdEmpresa INT,
    @IdCliente INT
AS
BEGIN
    -- The company's active staff for a name look-up, of one school (0: all schools), by name.
    SELECT U.Id, U.Nome, U.CPF
    FROM [dbo].[Usuario] U
    WHERE U.IdEmpresa = @IdEmpresa AND U.Ativo = 1
      AND (@IdCliente = 0 OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] X
                                     WHERE X.IdUsuario = U.Id AND X.IdCliente = @IdCliente AND X.Ativo = 1))
    ORDER BY U.Nome
END
