CREATE PROCEDURE [dbo].[SelectFuncionarioTurmaPorTurma]
    @IdTurma INT,
    @IdEmpresa INT,
    @IdCliente INT
AS
BEGIN
    -- The staff actively linked to a class of the company, of one school (0: any), by name.
    SELECT UT.Id, UT.Ativo, UT.DataInclusao, UT.DataAtualizacao, U.Id AS IdFuncionario, U.Nome, U.CPF
    FROM [dbo].[UsuarioTurma] UT
    INNER JOIN [dbo].[Usuario] U ON U.Id = UT.IdUsuario
    WHERE UT.IdTurma = @IdTurma AND UT.Ativo = 1 AND U.IdEmpresa = @IdEmpresa
      AND (@IdCliente = 0 OR EXISTS (SELECT 1 FROM [dbo].[UsuarioCliente] X
                                     WHERE X.IdUsuario = U.Id AND X.IdCliente = @IdCliente AND X.Ativo = 1))
    ORDER BY U.Nome
END
