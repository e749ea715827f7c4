CREATE PROCEDURE [dbo].[SelectDashBoardSydezoApp]
    @IdEmpresa INT,
    @IdUsuario INT,
    @Promotor BIT,
    @Vendedor BIT,
    @Gerente BIT,
    @Diretor BIT
AS
BEGIN
    -- The company's goal results (MetaApuracao) the user's role may see: a director all of them, a
    -- manager its own and those of the users under it, a promoter or seller its own; by user name.
    SELECT U.Nome AS Usuario, U.CPF, FI.Nome AS Loja, M.Objetivo, M.Faturamento, M.CobrancaFaturamento, M.TrocaPonderado,
           M.TrocaReal, M.CobrancaTroca, M.FaturamentoTotal, M.Troca, M.Total
    FROM [dbo].[MetaApuracao] M
    INNER JOIN [dbo].[Usuario] U ON U.Id = M.IdUsuario
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = M.IdFilial
    WHERE M.IdEmpresa = @IdEmpresa AND M.Ativo = 1
      AND (@Diretor = 1
           OR M.IdUsuario = @IdUsuario
           OR (@Gerente = 1 AND M.IdUsuario IN (SELECT H.IdUsuario FROM [dbo].[UsuarioHierarquia] H
                                                WHERE H.IdSuperior = @IdUsuario AND H.Ativo = 1 AND H.DataFim IS NULL)))
    ORDER BY U.Nome
END
