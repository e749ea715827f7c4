CREATE PROCEDURE [dbo].[SelectAvaliacaoImagemGUID]
    @GUID VARCHAR(100),
    @CaminhoImagem NVARCHAR(500)
AS
BEGIN
    -- The active images of the evaluation whose GUID is given.
    SELECT I.Id AS IdAvaliacaoImagem, A.Id AS IdAvaliacao, I.GUID, @CaminhoImagem + I.Imagem AS Imagem, I.Observacao,
           F.IdTipoFormulario, TF.Nome AS TipoFormulario, I.DataInclusao, C.Nome AS Cliente, C.CNPJ AS CNPJCliente,
           U.Nome AS Executor, COALESCE(E.Logradouro, C.Logradouro) AS Logradouro, COALESCE(E.Numero, C.Numero) AS Numero,
           COALESCE(E.Bairro, C.Bairro) AS Bairro, COALESCE(E.CEP, C.CEP) AS CEP, COALESCE(E.Cidade, C.Cidade) AS Cidade,
           COALESCE(E.UF, C.UF) AS Estado,
           TI.Nome AS Indicador, R.Nome AS Regional, FI.Nome AS Filial, CR.Nome AS Criterio, S.Nome AS Superior,
           C.Codigo, QU.Nome AS Questionario
    FROM [dbo].[AvaliacaoImagem] I
    INNER JOIN [dbo].[Avaliacao] A ON A.GUID = I.GUIDAvaliacao
    INNER JOIN [dbo].[Usuario] U ON U.Id = A.IdExecutor
    LEFT JOIN [dbo].[Usuario] S ON S.Id = A.IdSupervisor
    LEFT JOIN [dbo].[Regional] R ON R.Id = A.IdRegional
    LEFT JOIN [dbo].[Filial] FI ON FI.Id = A.IdFilial
    LEFT JOIN [dbo].[AvaliacaoCliente] AC ON AC.IdAvaliacao = A.Id
    LEFT JOIN [dbo].[Cliente] C ON C.Id = AC.IdCliente
    OUTER APPLY (SELECT TOP 1 EN.Logradouro, EN.Numero, EN.Bairro, EN.CEP, CI.Nome AS Cidade, ES.UF
                 FROM [dbo].[ClienteEndereco] CE
                 INNER JOIN [dbo].[Endereco] EN ON EN.Id = CE.IdEndereco
                 INNER JOIN [dbo].[Cidade] CI ON CI.Id = EN.IdCidade
                 INNER JOIN [dbo].[Estado] ES ON ES.Id = CI.IdEstado
                 WHERE CE.IdCliente = C.Id AND CE.Ativo = 1
                 ORDER BY CE.Id DESC) E
    LEFT JOIN [dbo].[Bandeira] B ON B.Id = C.IdBandeira
    LEFT JOIN [dbo].[AvaliacaoClienteQuestionario] Q ON Q.GUID = I.GUID
    LEFT JOIN [dbo].[Questionario] QU ON QU.Id = Q.IdQuestionario
    LEFT JOIN [dbo].[Formulario] F ON F.Id = QU.IdFormulario
    LEFT JOIN [dbo].[Valor] TF ON TF.Id = F.IdTipoFormulario
    LEFT JOIN [dbo].[Criterio] CR ON CR.Id = Q.IdCriterio
    LEFT JOIN [dbo].[Valor] TI ON TI.Id = I.IdTipoIndicadorAvaliacaoImagem
    WHERE I.Ativo = 1
      AND A.GUID = @GUID
    ORDER BY I.DataInclusao, I.Id
END
