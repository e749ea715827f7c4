CREATE PROCEDURE [dbo].[SelectRankGame]
    @IdUsuario INT
AS
BEGIN
    -- The game points (PontuacaoGameUsuario) of the user's company summed per directorate,
    -- regional and branch of the users, and per user among those of the user's current role:
    -- this month's points and all of them, each kind (TipoRank) from the most points down.
    DECLARE @IdEmpresa INT
    SELECT @IdEmpresa = IdEmpresa FROM [dbo].[Usuario] WHERE Id = @IdUsuario

    SELECT R.TipoRank, R.Nome, R.MesAtual, R.Acumulado
    FROM (SELECT 1 AS Ordem, 'Diretoria' AS TipoRank, D.Nome,
                 SUM(CASE WHEN YEAR(P.DataReferencia) = YEAR(GETDATE()) AND MONTH(P.DataReferencia) = MONTH(GETDATE()) THEN P.Pontuacao ELSE 0 END) AS MesAtual,
                 SUM(P.Pontuacao) AS Acumulado
          FROM [dbo].[Diretoria] D
          INNER JOIN [dbo].[UsuarioDiretoria] UD ON UD.IdDiretoria = D.Id AND UD.Ativo = 1 AND UD.DataFim IS NULL
          INNER JOIN [dbo].[PontuacaoGameUsuario] P ON P.IdUsuario = UD.IdUsuario AND P.Ativo = 1
          WHERE D.IdEmpresa = @IdEmpresa AND D.Ativo = 1
          GROUP BY D.Id, D.Nome
          UNION ALL
          SELECT 2, 'Regional', RG.Nome,
                 SUM(CASE WHEN YEAR(P.DataReferencia) = YEAR(GETDATE()) AND MONTH(P.DataReferencia) = MONTH(GETDATE()) THEN P.Pontuacao ELSE 0 END),
                 SUM(P.Pontuacao)
          FROM [dbo].[Regional] RG
          INNER JOIN [dbo].[UsuarioRegional] UR ON UR.IdRegional = RG.Id AND UR.Ativo = 1 AND UR.DataFim IS NULL
          INNER JOIN [dbo].[PontuacaoGameUsuario] P ON P.IdUsuario = UR.IdUsuario AND P.Ativo = 1
          WHERE RG.IdEmpresa = @IdEmpresa AND RG.Ativo = 1
          GROUP BY RG.Id, RG.Nome
          UNION ALL
          SELECT 3, 'Filial', F.Nome,
                 SUM(CASE WHEN YEAR(P.DataReferencia) = YEAR(GETDATE()) AND MONTH(P.DataReferencia) = MONTH(GETDATE()) THEN P.Pontuacao ELSE 0 END),
                 SUM(P.Pontuacao)
          FROM [dbo].[Filial] F
          INNER JOIN [dbo].[UsuarioFilial] UF ON UF.IdFilial = F.Id AND UF.Ativo = 1 AND UF.DataFim IS NULL
          INNER JOIN [dbo].[PontuacaoGameUsuario] P ON P.IdUsuario = UF.IdUsuario AND P.Ativo = 1
          WHERE F.IdEmpresa = @IdEmpresa AND F.Ativo = 1
          GROUP BY F.Id, F.Nome
          UNION ALL
          SELECT 4, 'Cargo', U.Nome,
                 SUM(CASE WHEN YEAR(P.DataReferencia) = YEAR(GETDATE()) AND MONTH(P.DataReferencia) = MONTH(GETDATE()) THEN P.Pontuacao ELSE 0 END),
                 SUM(P.Pontuacao)
          FROM [dbo].[UsuarioCargo] MC
          INNER JOIN [dbo].[UsuarioCargo] UC ON UC.IdCargo = MC.IdCargo AND UC.Ativo = 1 AND UC.DataFim IS NULL
          INNER JOIN [dbo].[Usuario] U ON U.Id = UC.IdUsuario AND U.Ativo = 1
          INNER JOIN [dbo].[PontuacaoGameUsuario] P ON P.IdUsuario = U.Id AND P.Ativo = 1
          WHERE MC.IdUsuario = @IdUsuario AND MC.Ativo = 1 AND MC.DataFim IS NULL
          GROUP BY U.Id, U.Nome) R
    ORDER BY R.Ordem, R.Acumulado DESC, R.Nome
END
