CREATE PROCEDURE [dbo].[SelectFormularioEditavelPorId]
    @IdFormularioEditavel INT
AS
BEGIN
    -- One editable report with client, executor and evaluator, one row an active e-mail address
    -- it goes to (none: one row with no address).
    SELECT FE.Id, FE.Nome, FE.Descricao, FE.IdEmpresa, FE.StatusProcesso, FE.IdCliente, C.Nome AS Cliente, FE.IdExecutor,
           E.Nome AS Executor, FE.IdAvaliador, A.Nome AS Avaliador,
           M.Id AS IdFormularioEditavelEmail, M.Email, M.Descricao AS DescricaoEmail
    FROM [dbo].[FormularioEditavel] FE
    LEFT JOIN [dbo].[Cliente] C ON C.Id = FE.IdCliente
    LEFT JOIN [dbo].[Usuario] E ON E.Id = FE.IdExecutor
    LEFT JOIN [dbo].[Usuario] A ON A.Id = FE.IdAvaliador
    LEFT JOIN [dbo].[FormularioEditavelEmail] M ON M.IdFormularioEditavel = FE.Id AND M.Ativo = 1
    WHERE FE.Id = @IdFormularioEditavel
    ORDER BY M.Id
END
